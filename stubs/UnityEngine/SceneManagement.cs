// Stand-in for Unity's scene manager. There are no scene files: loading a scene records its name
// and, in Single mode, destroys every object not given to DontDestroyOnLoad.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static string s_sActiveScene = string.Empty;
        private static List<AsyncOperation> s_listLoading = new List<AsyncOperation>();

        public static Scene GetActiveScene()
        {
            return new Scene { name = s_sActiveScene };
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single)
            {
                s_sActiveScene = sceneName;
                foreach (GameObject go in GameObject.s_listObjects.ToArray())
                {
                    if (go.transform.parent == null && !go.m_bKeepOnLoad)
                    {
                        Object.Destroy(go);
                    }
                }
            }
            Console.WriteLine("Loaded scene " + sceneName);
        }

        /// <summary>
        /// The scene loads at the first frame in which allowSceneActivation is true.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var operation = new AsyncOperation { m_sScene = sceneName, m_eMode = mode };
            s_listLoading.Add(operation);
            return operation;
        }

        internal static void Update()
        {
            foreach (AsyncOperation operation in s_listLoading.ToArray())
            {
                if (operation.allowSceneActivation)
                {
                    s_listLoading.Remove(operation);
                    LoadScene(operation.m_sScene, operation.m_eMode);
                }
            }
        }
    }
}
