/*
 * Creates GameObjects and components in code for the scene and prefab builders, and returns the
 * new object or component so calls can chain. Root objects start inactive and are queued in a
 * shared static list. A builder wires fields on them and their children, then calls Activate,
 * which switches every queued root on and empties the list. Go and the Ui helpers place a child at
 * a local position under its parent, and the extension methods tag, disable or add components to
 * an object that already exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds objects the way the editor leaves them: named, parented, posed, with their components.
    /// </summary>
    public static class Build
    {
        /// <summary>
        /// Holds the roots made since the last Activate and is shared by every builder. A scene
        /// builder must end with Activate, or its roots stay inactive until the next builder's call
        /// turns them on.
        /// </summary>
        static readonly List<GameObject> s_Roots = new List<GameObject>();

        /// <summary>
        /// A scene root, kept inactive until Activate so that fields are wired before Awake.
        /// </summary>
        public static GameObject Root(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            s_Roots.Add(go);
            return go;
        }

        public static void Activate()
        {
            // Roots are switched on in the order Root created them, and the list is then cleared
            // so the next scene starts empty.
            foreach (GameObject go in s_Roots)
            {
                go.SetActive(true);
            }
            s_Roots.Clear();
        }

        public static GameObject Go(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
        {
            return Go(name, parent, new Vector3(x, y, z));
        }

        public static GameObject Go(string name, GameObject parent, Vector3 pos)
        {
            GameObject go = new GameObject(name);
            // Passing false keeps pos as a local offset from the parent rather than preserving a
            // world position. Here parent must not be null, unlike in Ui.
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = pos;
            return go;
        }

        public static GameObject Off(this GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        /// <summary>
        /// A box collider on the object; the arrow passes into triggers.
        /// </summary>
        public static GameObject Col(this GameObject go, string tag, Vector3 size, bool trigger = true)
        {
            // The tag goes on the object itself, so the tag and the box collider are on the same
            // object.
            go.tag = tag;
            BoxCollider c = go.AddComponent<BoxCollider>();
            c.size = size;
            c.isTrigger = trigger;
            return go;
        }

        public static GameObject Block(string name, GameObject parent, string tag, Vector3 pos, Vector3 size, bool trigger = false)
        {
            // Unlike Col, Block defaults to a solid collider, so floors and walls that pass no
            // flag get a non-trigger box.
            return Go(name, parent, pos).Col(tag, size, trigger);
        }

        public static Rigidbody Body(this GameObject go)
        {
            Rigidbody r = go.AddComponent<Rigidbody>();
            // Gravity is off, so the body does not fall on its own.
            r.useGravity = false;
            return r;
        }

        public static ParticleSystem Ps(string name, GameObject parent)
        {
            // The particle system sits on its own child object, which starts inactive.
            return Go(name, parent).Off().AddComponent<ParticleSystem>();
        }

        public static Animation Anim(this GameObject go, params string[] clips)
        {
            Animation a = go.AddComponent<Animation>();
            foreach (string name in clips)
            {
                // Each name gets an empty one-second clip, and the first name becomes the default
                // clip. With no names, the Animation holds no clip at all.
                AnimationClip clip = new AnimationClip { name = name, length = 1 };
                a.AddClip(clip, name);
                if (a.clip == null)
                {
                    a.clip = clip;
                }
            }
            return a;
        }

        public static Sprite Spr(string name)
        {
            return new Sprite { name = name };
        }

        public static GameObject Ui(string name, GameObject parent, float x = 0, float y = 0, float w = 100, float h = 100)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            // A null parent is allowed here and leaves the object unparented, which is how the
            // prefab builders make their roots.
            if (parent != null)
            {
                go.transform.SetParent(parent.transform, false);
            }
            go.transform.localPosition = new Vector3(x, y, 0);
            ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
            return go;
        }

        public static Image Img(string name, GameObject parent, float x = 0, float y = 0, Sprite sprite = null)
        {
            Image i = Ui(name, parent, x, y).AddComponent<Image>();
            i.sprite = sprite;
            return i;
        }

        public static Text Txt(string name, GameObject parent, float x = 0, float y = 0, string text = "")
        {
            Text t = Ui(name, parent, x, y, 300, 80).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Button Btn(string name, GameObject parent, float x = 0, float y = 0, float w = 160, float h = 160)
        {
            GameObject go = Ui(name, parent, x, y, w, h);
            // The button's object also carries an Image, added before the Button.
            go.AddComponent<Image>();
            return go.AddComponent<Button>();
        }

        public static Slider Sld(string name, GameObject parent, float x, float y, float w)
        {
            // Sliders are always 30 high; only the width is chosen.
            return Ui(name, parent, x, y, w, 30).AddComponent<Slider>();
        }

        /// <summary>
        /// A view with its HandlerCreator making "&lt;name&gt;Handler" for it.
        /// </summary>
        public static T View<T>(GameObject go, string name) where T : UIBase
        {
            T view = go.AddComponent<T>();
            view.ViewName = name;
            // A second View call on the same object reuses the existing HandlerCreator and points
            // it at the newer view and name.
            HandlerCreator creator = go.GetComponent<HandlerCreator>() ?? go.AddComponent<HandlerCreator>();
            creator.HandlerName = name;
            creator.ViewComponent = view;
            return view;
        }

        /// <summary>
        /// The scene's "Canvas" root (1080x1920) with a full-screen view object of that name on it.
        /// </summary>
        public static GameObject Canvas(string view)
        {
            GameObject canvas = Root("Canvas");
            canvas.AddComponent<RectTransform>().sizeDelta = new Vector2(1080, 1920);
            canvas.AddComponent<Canvas>();
            // Returns the full-size child view object, not the canvas; callers reach the canvas
            // through the view's parent.
            return Ui(view, canvas, 0, 0, 1080, 1920);
        }

        public static void EventSystem()
        {
            // Made with Root, so it turns on in the same Activate call as the rest of the scene.
            Root("EventSystem").AddComponent<EventSystem>();
        }
    }
}
