// Stand-in for the game engine's built-in components and assets (UnityEngine, UnityEngine.AI,
// UnityEngine.UI): they hold what the scripts set, and draw, sound and collide with nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component { }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Stand-in only: what Play (under "Play"), SetBool and SetTrigger last set.
        /// </summary>
        public Dictionary<string, object> Values = new Dictionary<string, object>();

        public void Play(string stateName) => Values["Play"] = stateName;

        public void SetBool(string name, bool value) => Values[name] = value;

        public void SetTrigger(string name) => Values[name] = true;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.Values = new Dictionary<string, object>(Values);
            return copy;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object { }

    public class AudioListener : Behaviour { }

    public class Material : Object { }

    public class Sprite : Object { }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData = new TerrainData();
    }

    public class TerrainData : Object
    {
        public Vector3 size;

        /// <summary>
        /// Stand-in only: the height grid, [row along z, column along x], each 0..1 of size.y.
        /// </summary>
        public float[,] heights = new float[2, 2];

        /// <summary>
        /// The surface normal of the bilinear height surface at a 0..1 point (x along x, y along z).
        /// </summary>
        public Vector3 GetInterpolatedNormal(float x, float y)
        {
            int columns = heights.GetLength(1) - 1, rows = heights.GetLength(0) - 1;
            float u = Math.Clamp(x, 0, 1) * columns, v = Math.Clamp(y, 0, 1) * rows;
            int i = Math.Min((int)u, columns - 1), j = Math.Min((int)v, rows - 1);
            float fu = u - i, fv = v - j;
            float slopeX = ((1 - fv) * (heights[j, i + 1] - heights[j, i]) + fv * (heights[j + 1, i + 1] - heights[j + 1, i])) * size.y * columns / size.x;
            float slopeZ = ((1 - fu) * (heights[j + 1, i] - heights[j, i]) + fu * (heights[j + 1, i + 1] - heights[j, i + 1])) * size.y * rows / size.z;
            return new Vector3(-slopeX, 1, -slopeZ).normalized;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Moves its object straight toward its destination at its speed, once it has one.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public bool updateRotation = true;
        Vector3 target;
        bool hasPath;

        public Vector3 destination
        {
            get => target;
            set
            {
                target = value;
                hasPath = true;
            }
        }

        public Vector3 steeringTarget => target;

        public void SetDestination(Vector3 target) => destination = target;

        void Update()
        {
            if (!hasPath)
                return;
            Vector3 way = target - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? target : transform.position + way * (step / way.magnitude);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
