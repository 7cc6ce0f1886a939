// Stand-in for the Unity engine, which hosts the game and is not rebuilt here: only the types and
// members that src/ uses, with plain bodies so that the patches and their originals can run.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
    }

    public class Object
    {
        public string name { get; set; }

        // Keeps an object across scene loads; there are no scenes here.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class Transform
    {
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class GameObject : Object
    {
        public Transform transform { get; } = new Transform();
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class MonoBehaviour : Object
    {
        public Transform transform { get; protected set; } = new Transform();

        // There are no frames here: the routine runs to its end at once, stepping into each
        // IEnumerator that it yields.
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Stack<IEnumerator>();
            running.Push(routine);
            while (running.Count > 0)
            {
                if (!running.Peek().MoveNext())
                {
                    running.Pop();
                }
                else if (running.Peek().Current is IEnumerator inner)
                {
                    running.Push(inner);
                }
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Font : Object
    {
        public static Font CreateDynamicFontFromOSFont(string fontname, int size)
        {
            return new Font { name = fontname };
        }
    }

    // A bundle file here is text: each non-empty line names one asset.
    public class AssetBundle : Object
    {
        private string[] asset_names_;

        public static AssetBundle LoadFromFile(string path)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path))
            {
                return null;
            }
            return new AssetBundle
            {
                name = Path.GetFileName(path),
                asset_names_ = File.ReadAllLines(path).Select(line => line.Trim()).Where(line => line != "").ToArray()
            };
        }

        public T[] LoadAllAssets<T>() where T : Object, new()
        {
            return asset_names_.Select(assetName => new T { name = assetName }).ToArray();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public Text()
        {
            transform = new RectTransform();
        }

        public string text { get; set; } = "";
        public int fontSize { get; set; }
        public Font font { get; set; }
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public static class FontUpdateTracker
    {
        // The engine calls this when a Text comes on, to rebuild it when its font changes.
        public static void TrackText(Text t)
        {
        }
    }
}
