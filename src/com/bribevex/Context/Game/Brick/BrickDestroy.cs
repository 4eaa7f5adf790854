/*
 * When a collider tagged Cube leaves this trigger volume and its parent carries a BrickCube, the
 * parent object is passed to the BrickManager singleton's CubeDesyroy with true. Start and Update
 * are empty.
 */
using UnityEngine;
using com.bribevex.SDK.Http;

namespace com.bribevex.Context.Game.Brick {
    public class BrickDestroy : MonoBehaviour {
        // Use this for initialization
        void Start () {
        }

        // Update is called once per frame
        void Update () {
            
        }

        void OnTriggerExit(Collider other){
            if (other.tag == "Cube" &&
                other.transform.parent.GetComponent<BrickCube>() != null) {
                SingletonMonoBehaviour<BrickManager>.Instance.CubeDesyroy(other.transform.parent.gameObject, true);   
            }
        }
    }

}
