/*
 * Drives one physical brick in the merge game. The setup methods size, weigh and skin a brick as a
 * numbered, hammer, colourful or red-packet cube, and ResetCubeSkin picks its material from those
 * flags and the number. At run time, Unity's callbacks spin the brick for frames queued by
 * CubeRotateFrame, scroll a colourful texture, and bounce and play a sound on collisions. In
 * OnTriggerStay the brick either detonates a released hammer or hands two touching matching cubes
 * to BrickManager.CubeTogether. DestoryHammer is a coroutine that removes a hammer 0.8 seconds
 * later unless the trigger path has already destroyed it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.Common;
using com.bribevex.SDK;
using System;
using com.bribevex.SDK.Http;
using DG.Tweening;
using TMPro;

namespace com.bribevex.Context.Game.Brick {

    /// <summary>
    /// Expected on a parent object whose child colliders are tagged Cube; other scripts reach this
    /// component through the collider's parent.
    /// </summary>
    public class BrickCube : MonoBehaviour {
        public float EnterDeadLine = 0; //加上物体大小作为进入死亡区的判定线
        public bool isInContain = false; //底部（位置减半个方块大小）到过TopEdge之下：已落进容器，才参与死亡线判定
        public BrickManager brickManager;
        /// <summary>
        /// Read only by OnTriggerStay: a hammer explodes on contact only while this is true.
        /// </summary>
        public bool freedom = false;
        Rigidbody rigidbody;
        /// <summary>
        /// Set just before the hammer destroys itself in OnTriggerStay, so DestoryHammer does not
        /// destroy it a second time.
        /// </summary>
        bool isDsty = false;

        public bool isHammer = false;
        public bool isColorfull = false;

        /// <summary>
        /// Position where the collision sound last played; it starts at the origin, so the first
        /// collision sounds only if the cube is more than 1.5 units from it.
        /// </summary>
        Vector3 lastPosition = Vector3.zero;

        public int level = 1; //砖块等级
        public int number;//砖块数值
        public Color color; //砖块颜色

        public Transform Box;

        int rotateSpeed = 20;

        public bool isRedPacketCube = false;

        private TextMeshPro _textMeshPro;

        /// <summary>
        /// Transparent white, written to the material's _Color to hide the base tint on special
        /// cubes.
        /// </summary>
        private Color noColor = new Color(1, 1, 1, 0);
        /// <summary>
        /// Tint per number, indexed by (number - 2) % 10 in ResetCubeSkin; number 1 gets its own
        /// colour instead.
        /// </summary>
        private Color[] cubeColors = new Color[]{
            new Color (1,0.72f,0.04f), //#FFB80D
            new Color (0.52f,0.84f,0.12f), //#85D51F
            new Color (0.02f,0.87f,0.99f), //#05DEFD
            new Color (0.37f,0.54f,0.97f), //#5E89F7
            new Color (0.74f,0.45f,1.000f), //#BD72FF
            new Color (1.000f,0.33f,0.66f), //#FF54A8
            new Color (0.02f,0.97f,0.58f), //#05F896
            new Color (1.000f,1.000f,0.08f), //#FFFF14
            new Color (1.000f,0.44f,0.03f), //#FF700B
            new Color (1.000f,0.1f,0.01f) //#FF1A02
        };

        void Start () {
            // Cached for the collision handler; the setup methods write mass through Box.parent
            // instead.
            rigidbody = transform.GetComponent<Rigidbody>();
        }
        private Vector3 m_preVelocity = Vector3.zero;
        void Update () {
            // For each queued frame, spins the cube quickly around Y with a small random wobble,
            // counting down by one per rendered frame.
            if (rotateFrame > 0) {
                transform.Rotate (UnityEngine.Random.Range (-100 * Time.deltaTime, 100 * Time.deltaTime), 1000 * Time.deltaTime, UnityEngine.Random.Range (-100 * Time.deltaTime, 100 * Time.deltaTime));
                rotateFrame--;
            }
            // Colourful cubes scroll their texture upward by 0.005 UV per frame, so the scroll
            // speed follows the frame rate.
            if (isColorfull) {
                //变化材质球颜色
                Vector2 offset = transform.Find ("Box").GetComponent<Renderer> ().material.mainTextureOffset;
                transform.Find ("Box").GetComponent<Renderer> ().material.mainTextureOffset = new Vector2 (offset.x, offset.y + 0.005f);
            }
        }

        /// <summary>
        /// Frames of spin still owed; CubeRotateFrame adds to it, so repeated calls accumulate.
        /// </summary>
        public int rotateFrame = 0;

        public void CubeRotateFrame(int frame) {
            rotateFrame += frame;
        }

        public void OnCollisionEnter (Collision other) {
            // Inside the branch the speed is always capped to 0.5, so any cube-on-cube hit faster
            // than that gets the same upward push of 5 × mass.
            if (other.transform.tag == "Cube") {
                var speed = this.rigidbody.velocity.magnitude;

                //k = 0.5  默认
                if (speed > 0.5f) {
                    speed = speed < 0.5f ? speed : 0.5f;
                    this.rigidbody.AddForce (Vector3.up * speed * this.rigidbody.mass * 10);
                }
            } 
            // Throttles the collision sound to hits at least 1.5 units from where it last played.
            if ((lastPosition - transform.position).magnitude > 1.5f) {
                ManagerMediator.AudioManager.PlayAudio (AudioId.BrickCollision, true);
                lastPosition = transform.position;
            }
            // Every collision, whatever its tag, adds a random torque of up to 10 per axis so
            // cubes tumble.
            this.rigidbody.AddTorque (
                new Vector3 (
                    UnityEngine.Random.Range (-10, 10),
                    UnityEngine.Random.Range (-10, 10),
                    UnityEngine.Random.Range (-10, 10)
                )
            );
        }

        void OnTriggerStay (Collider other) {
            // Trigger colliders are children and the BrickCube sits on the parent, so the other
            // side is read through transform.parent.
            if (other.tag == "Cube" &&
                other.transform.parent.GetComponent<BrickCube> () != null) {
                if (isHammer && transform.GetComponent<BrickCube> ().freedom) { //表示此时正好有落下的bom砖块,直接引爆这次的消除
                    // Pushes every rigidbody within 6 units away with an impulse of 2 over a
                    // 10-unit radius. The upward modifier grows with that body's Box scale, so a
                    // Box of 1.4 gets 3.92. Each rigidbody hit is expected to have a child named
                    // Box.
                    Collider[] cubes = Physics.OverlapSphere (transform.position, 6.0f);
                    foreach (var item in cubes) {
                        if (item.GetComponent<Rigidbody> ()) {
                            float scale = item.transform.Find ("Box").localScale.x * 2.8f;
                            item.GetComponent<Rigidbody> ().AddExplosionForce (2f, transform.position, 10f, scale, ForceMode.Impulse);
                        }
                    }
                    isDsty = true;
                    Destroy (transform.gameObject);
                } else if (other.transform.parent.GetComponent<BrickCube> ().level == level || isColorfull) {
                    // Merging needs equal levels, or this cube to be colourful, which matches any
                    // level.
                    brickManager.CubeTogether (transform, other.transform.parent);
                }
            }
        }

        //重力作用后掉落
        public IEnumerator DestoryHammer () {
            // Must be started as a coroutine; it waits 0.8 seconds, then removes the hammer only
            // if OnTriggerStay has not already exploded it.
            yield return new WaitForSeconds (0.8f);
            if (isHammer && !isDsty) {
                Destroy (transform.gameObject);
            }
        }

        /// <summary>
        /// value1 is the level, value2 the number, and value3 an offset into BrickManager's number
        /// textures.
        /// </summary>
        public void SetCube (BrickManager manager, int value1, int value2, int value3, bool isStatic = false) {
            //必须临时同时持有mananger与level
            level = value1;
            number = value2;
            //按等级放大砖块
            float mass = 0.1f * (1 + (level - 1) * 0.15f); //初始mass（更改为0.1了，这个值在引力牵引的情况下不起作用了，已增加物理抵消加速引力）
            float scale = (1 + (level - 1) * 0.1f) * 1.4f;

            Box.parent.GetComponent<Rigidbody> ().mass = mass;

            brickManager = manager;
            //随着球皮更换，上色
            ResetCubeSkin (Singleton<BrickModel>.Instance.SelectBall);
            Box.localScale = Vector3.one * scale;
            Box.GetComponent<TrailRenderer> ().startColor = color;
            Box.GetComponent<TrailRenderer> ().material.SetColor ("_TintColor", color);
            Box.GetComponent<TrailRenderer> ().startWidth = scale;
            Box.GetComponent<TrailRenderer> ().endWidth = scale * 0.6f;
            //上字
            var meshs = GetComponentsInChildren<MeshGeneration> ();
            foreach (var mesh in meshs) {
                // The texture index is number - value3 - 1, so number 5 with value3 2 picks index
                // 2.
                mesh.setNumber (brickManager.NumberTexture2Ds[number - value3 - 1]);
            }
        }

        public void SetHammerCube (BrickManager manager) {
            float mass = 5; //初始mass（更改为0.1了，这个值在引力牵引的情况下不起作用了，已增加物理抵消加速引力）
            level = 0;
            isColorfull = false;
            isHammer = true;

            Box.parent.GetComponent<Rigidbody> ().mass = mass;

            brickManager = manager;

            //变成锤子砖块的动画
            Box.GetComponent<MeshRenderer> ().material.SetColor ("_Color", noColor);
            float scale = 2;
            // All five tweens start now and are staggered by delay, giving a 0.75-second pulse
            // through 1.4, 2.6, 1.4 and 2.6, then back to 2.
            Box.DOScale (Vector3.one * scale * 0.7f, 0.15f).SetEase (Ease.Linear);
            Box.DOScale (Vector3.one * scale * 1.3f, 0.15f).SetEase (Ease.Linear).SetDelay (0.15f);
            Box.DOScale (Vector3.one * scale * 0.7f, 0.15f).SetEase (Ease.Linear).SetDelay (0.3f);
            Box.DOScale (Vector3.one * scale * 1.3f, 0.15f).SetEase (Ease.Linear).SetDelay (0.45f);
            Box.DOScale (Vector3.one * scale * 1, 0.15f).SetEase (Ease.Linear).SetDelay (0.6f);
            Box.GetComponent<TrailRenderer> ().startColor = Color.black;
            Box.GetComponent<TrailRenderer> ().material.SetColor ("_TintColor", Color.black);
            Box.GetComponent<TrailRenderer> ().startWidth = scale;
            Box.GetComponent<TrailRenderer> ().endWidth = scale * 0.6f;
            foreach (var mesh in GetComponentsInChildren<MeshGeneration> ()) {
                mesh.gameObject.SetActive (false);
            }

            // Called after isHammer is set so that the hammer material is chosen.
            ResetCubeSkin (Singleton<BrickModel>.Instance.SelectBall);
        }

        /// <summary>
        /// 设置彩色砖块
        /// </summary>
        public void SetColorFullCube (BrickManager manager) {
            // Far heavier than a numbered cube, whose mass starts at 0.1.
            float mass = 50; //初始mass（更改为0.1了，这个值在引力牵引的情况下不起作用了，已增加物理抵消加速引力）
            isColorfull = true;
            isHammer = false;

            Box.parent.GetComponent<Rigidbody> ().mass = mass;

            brickManager = manager;

            Box.GetComponent<MeshRenderer> ().material.SetColor ("_Color", noColor);
            float scale = 1.4f;
            // The same staggered pulse as the hammer, on a base of 1.4: 0.98, 1.82, 0.98, 1.82,
            // then 1.4.
            Box.DOScale (Vector3.one * scale * 0.7f, 0.15f).SetEase (Ease.Linear);
            Box.DOScale (Vector3.one * scale * 1.3f, 0.15f).SetEase (Ease.Linear).SetDelay (0.15f);
            Box.DOScale (Vector3.one * scale * 0.7f, 0.15f).SetEase (Ease.Linear).SetDelay (0.3f);
            Box.DOScale (Vector3.one * scale * 1.3f, 0.15f).SetEase (Ease.Linear).SetDelay (0.45f);
            Box.DOScale (Vector3.one * scale * 1, 0.15f).SetEase (Ease.Linear).SetDelay (0.6f);
            Box.GetComponent<TrailRenderer> ().startColor = color;
            Box.GetComponent<TrailRenderer> ().material.SetColor ("_TintColor", color);
            Box.GetComponent<TrailRenderer> ().startWidth = scale;
            Box.GetComponent<TrailRenderer> ().endWidth = scale * 0.6f;
            foreach (var mesh in GetComponentsInChildren<MeshGeneration> ()) {
                mesh.gameObject.SetActive (false);
            }

            ResetCubeSkin (Singleton<BrickModel>.Instance.SelectBall);
        }

        public void SetRedPacketCube (BrickManager manager) {
            // Leaves the rigidbody mass unchanged and reuses the colourful flag, so this cube
            // merges with any level.
            isColorfull = true;
            isHammer = false;
            brickManager = manager;

            Box.GetComponent<MeshRenderer> ().material.SetColor ("_Color", noColor);
            float scale = 1.4f;
            Box.DOScale (Vector3.one * scale * 0.7f, 0.15f).SetEase (Ease.Linear);
            Box.DOScale (Vector3.one * scale * 1.3f, 0.15f).SetEase (Ease.Linear).SetDelay (0.15f);
            Box.DOScale (Vector3.one * scale * 0.7f, 0.15f).SetEase (Ease.Linear).SetDelay (0.3f);
            Box.DOScale (Vector3.one * scale * 1.3f, 0.15f).SetEase (Ease.Linear).SetDelay (0.45f);
            Box.DOScale (Vector3.one * scale * 1, 0.15f).SetEase (Ease.Linear).SetDelay (0.6f);
            Box.GetComponent<TrailRenderer> ().startColor = color;
            Box.GetComponent<TrailRenderer> ().material.SetColor ("_TintColor", color);
            Box.GetComponent<TrailRenderer> ().startWidth = scale;
            Box.GetComponent<TrailRenderer> ().endWidth = scale * 0.6f;
            foreach (var mesh in GetComponentsInChildren<MeshGeneration> ()) {
                mesh.gameObject.SetActive (false);
            }

            // isColorfull is already true, so the colourful material is used even before the
            // red-packet flag is set.
            ResetCubeSkin (Singleton<BrickModel>.Instance.SelectBall);

            // Loads the red-packet prefab under this transform; isRedPacketCube becomes true only
            // if the load succeeds.
            RInstancePrefabLoader.Load (PathUtils.BrickPrefabResourcePath + "RedPacketCube", true, transform, (isOK, go) => {
                if (isOK) {
                    isRedPacketCube = true;
                }
            });
        }

        /// <summary>
        /// Picks a material path under Skin plus index by cube kind: colourful or red-packet first,
        /// then hammer, then numbered. The material is applied in the loader callback.
        /// </summary>
        public void ResetCubeSkin (int index) {
            if (isColorfull || isRedPacketCube) {
                RSimpleResourceLoader<RMaterialLoader, Material>.Load (PathUtils.CombinePath (new string[] { PathUtils.BrickMaterialResourcePath, "Skin" + index + "/ColorFullCube" }), (isOK, material) => {
                    Box.GetComponent<MeshRenderer> ().material = material;
                });
            } else if (isHammer) {
                RSimpleResourceLoader<RMaterialLoader, Material>.Load (PathUtils.CombinePath (new string[] { PathUtils.BrickMaterialResourcePath, "Skin" + index + "/HammerCube" }), (isOK, material) => {
                    Box.GetComponent<MeshRenderer> ().material = material;
                });
            } else {
                if (number == 1) { //2不是Cube的number而是value2,表示消数字下一个因故需脚本后添加
                    color = new Color (1f, 0.41f, 0.41f);
                    RSimpleResourceLoader<RMaterialLoader, Material>.Load (PathUtils.CombinePath (new string[] { PathUtils.BrickMaterialResourcePath, "Skin" + index + "/BrickCube10" }), (isOK, material) => {
                        Box.GetComponent<MeshRenderer> ().material = material;
                    });
                } else {
                    // Colours and materials cycle every ten numbers: number 13 gives (13 - 2) % 10
                    // = 1, the same as number 3.
                    color = cubeColors[(this.number - 2) % 10];
                    RSimpleResourceLoader<RMaterialLoader, Material>.Load (PathUtils.CombinePath (new string[] { PathUtils.BrickMaterialResourcePath, "Skin" + index + "/BrickCube" + (this.number - 2) % 10 }), (isOK, material) => {
                        Box.GetComponent<MeshRenderer> ().material = material;
                    });
                }
            }
        }
    }
}
