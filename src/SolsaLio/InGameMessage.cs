/*
 * Keeps one persistent instance that spawns message prefabs under a container; a later duplicate
 * destroys its own GameObject in Start.
 */
using DG.Tweening;

using UnityEngine;

namespace SolsaLio
{
    public class InGameMessage : MonoBehaviour
    {
        public static InGameMessage instance;

        public GameObject prefabMsg;

        public GameObject objMsgContainer;

        // Use this for initialization
        void Start()
        {
            if (instance == null)
            {
                instance = this;
            }
            else
            {
                Destroy(gameObject);
            }

            DontDestroyOnLoad(gameObject);
        }

        public void ShowMessage(string text)
        {
            GameObject obj = Instantiate(prefabMsg);
            // Passing false keeps the prefab's local layout under the container instead of its
            // world position.
            obj.transform.SetParent(objMsgContainer.transform,false);
            obj.GetComponent<Message>().textMsg.text = text;
        }

        // Update is called once per frame
        void Update()
        {

        }
    }

}
