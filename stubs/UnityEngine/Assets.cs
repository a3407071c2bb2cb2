// Stand-in for Unity: asset types; memory sizes follow their data (blank placeholders are 0).
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;

        public int height;

        internal override int MemorySize
        {
            get { return width * height * 4; }
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];

        internal override int MemorySize
        {
            get { return vertices.Length * 12; }
        }
    }

    public class AudioClip : Object
    {
        public int samples;

        public int channels = 1;

        internal override int MemorySize
        {
            get { return samples * channels * 4; }
        }
    }

    public class Material : Object
    {
    }

    public class Animation : Behaviour
    {
    }
}
