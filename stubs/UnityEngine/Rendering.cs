// A stand-in for the Unity engine: sprites, atlases and the Resources folder, read as PNG files
// from the folder "Resources" beside the running program.
using System;
using System.IO;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 size;
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (typeof(T) == typeof(U2D.SpriteAtlas))
                return Directory.Exists(file) ? (T)(Object)new U2D.SpriteAtlas(file) : null;
            return File.Exists(file + ".png") ? (T)(Object)new Sprite { name = Path.GetFileName(path) } : null;
        }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        private readonly string folder;

        internal SpriteAtlas(string folder)
        {
            this.folder = folder;
            name = Path.GetFileName(folder);
        }

        public Sprite GetSprite(string name)
        {
            return File.Exists(Path.Combine(folder, name + ".png")) ? new Sprite { name = name } : null;
        }
    }
}
