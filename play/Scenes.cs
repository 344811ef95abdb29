/*
 * Builds Unity scenes and prefabs in code rather than from files. Register hands Build to Host as
 * its scene builder and stores the door's factory in Host.Prefabs before the map and game parts
 * add theirs. Build then makes a scene's objects by name. The Make helpers create a named object
 * at a local position under an optional parent and add one component. Button adds the sprite,
 * collider and SendMessage wiring that a tappable item needs.
 */
using System;
using UnityEngine;

namespace Play
{
    /// <summary>
    /// Unity's scene files and prefabs, made from the game's classes: each object with the components
    /// and children its scripts look up, and the inspector fields wired as the scene would hold them.
    /// </summary>
    public static partial class Scenes
    {
        public static void Register()
        {
            Host.SceneBuilder = Build;
            Host.Prefabs["ui/UI_Door"] = UIDoor;
            RegisterMap();
            RegisterGame();
        }

        // scene "game" and the battle's prefabs (GameScene.cs)
        static partial void RegisterGame();
        static partial void BuildGame();

        /// <summary>
        /// An unknown name is logged and leaves the scene empty rather than throwing.
        /// </summary>
        static void Build(string name)
        {
            switch (name)
            {
                case "menu": Menu(); break;
                case "map": Map(); break;
                case "game": BuildGame(); break;
                default: Host.Log("[error] no scene " + name); break;
            }
        }

        static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f)
        {
            GameObject go = new GameObject(name);
            // SetParent with false keeps the local transform unchanged, so the localPosition below
            // is relative to the parent; without a parent it is the world position.
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, 0f);
            return go;
        }

        static T Make<T>(string name, Transform parent = null, float x = 0f, float y = 0f) where T : Component
        {
            return Make(name, parent, x, y).AddComponent<T>();
        }

        /// <summary>
        /// The object is built active and only then set to the requested state.
        /// </summary>
        static T Make<T>(string name, Transform parent, bool active) where T : Component
        {
            T c = Make<T>(name, parent);
            c.gameObject.SetActive(active);
            return c;
        }

        static tk2dTextMesh Text(string name, Transform parent, float x = 0f, float y = 0f)
        {
            return Make<tk2dTextMesh>(name, parent, x, y);
        }

        static tk2dUIItem Button(string name, Transform parent, GameObject target, string method, float x = 0f, float y = 0f)
        {
            tk2dUIItem item = Make<tk2dUIItem>(name, parent, x, y);
            // The BoxCollider lets scripts switch taps off, because Session.Buttons skips an item
            // whose BoxCollider is disabled.
            item.gameObject.AddComponent<tk2dSprite>();
            item.gameObject.AddComponent<BoxCollider>();
            item.sendMessageTarget = target;
            item.SendMessageOnClickMethodName = method;
            return item;
        }

        static Camera MainCamera()
        {
            // Tagged MainCamera so Camera.main finds it when Session.Drag converts world points.
            // At z -10 it looks toward the z 0 plane where Make places everything.
            Camera cam = Make<Camera>("Main Camera");
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0f, 0f, -10f);
            return cam;
        }

        // scene "menu": the first scene, holding the DontDestroyOnLoad singletons
        static void Menu()
        {
            MainCamera();
            Make<LifeCycleGame>("LifeCycleGame");
            Make<AdsVideoController>("AdsVideoController");
            // This is an empty array rather than null, so code that walks soundGroups finds no
            // groups instead of failing.
            Make<AudioManager>("AudioManager").soundGroups = new AudioManager.SoundGroup[0];
            MenuController menu = Make<MenuController>("MenuController");
            // Parentless at y -1.5. A click sends OnClickPlay to the MenuController's own object.
            Button("BtnPlay", null, menu.gameObject, "OnClickPlay", 0f, -1.5f);
        }

        static GameObject UIDoor()
        {
            Door door = Make<Door>("UI_Door");
            door.soundLoading = Resources.Load<AudioClip>("sound/loading");
            // The two halves sit 2.4 to either side of the door's centre.
            door.m_DoorLeft = Make<tk2dSprite>("DoorLeft", door.transform, -2.4f).gameObject;
            door.m_DoorRight = Make<tk2dSprite>("DoorRight", door.transform, 2.4f).gameObject;
            return door.gameObject;
        }
    }
}
