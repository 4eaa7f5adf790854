/*
 * Holds the state an actor carries: the prefab it is built from and whether it has been
 * instantiated, its transform and spawn pose, movement along a spline, shadows for its base and
 * turret, its active effects, its transparency and its speed. Every property has a setter, so an
 * implementation holds plain state that other code can assign.
 */
using com.bribevex.SDK.Curvy;
using System.Collections.Generic;
using UnityEngine;

namespace com.bribevex.SDK
{
    public interface IActor
    {
        int ModelId { get; set; }

        string PrefabResourcePath { get; set; }
        PrefabPool PrefabPool { get; set; }
        bool IsInstantiated { get; set; }

        Transform Transform { get; set; }

        Vector3 BornPosition { get; set; }

        Quaternion BornRotation { get; set; }

        Vector3 BornScale { get; set; }

        RotateInfo TransformRotateInfo { get; set; }

        ModelHelper ModelHelper { get; set; }

        SplineWalker SplineWalker { get; set; }

        RInstancePrefabLoader BaseShadowLoader { get; set; }

        MeshRenderer BaseShadowRenderer { get; set; }

        RInstancePrefabLoader TurretShadowLoader { get; set; }

        MeshRenderer TurretShadowRenderer { get; set; }

        List<GameObject> Effects { get; set; }

        /// <summary>
        /// Effects keeps plain GameObjects, while EffectsWithId maps an int id to an EffectSegment.
        /// </summary>
        Dictionary<int, EffectSegment> EffectsWithId { get; set; }

        ModelAlphaRender.AlphaType AlphaType { get; set; }

        float Speed { get; set; }
    }
}
