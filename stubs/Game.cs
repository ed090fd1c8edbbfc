// Stand-in for the game, its engine, its loader and MonoMod.Utils.
using System.Reflection;
using Celeste.Mod.ResortMirrorReskin;
using Microsoft.Xna.Framework;
using Monocle;

namespace Monocle
{
    public class Scene;

    /// <summary>
    /// Images are held directly in a list here, unlike Monocle, where an Entity keeps its parts in
    /// a component list.
    /// </summary>
    public class Entity : List<Image>;

    public record MTexture(int X, int Y, int Width, int Height)
    {
        public MTexture GetSubtexture(int x, int y, int width, int height) => new(X + x, Y + y, width, height);
    }

    public class Image(MTexture texture)
    {
        public MTexture Texture = texture;
        public Vector2 Origin;
        public float Width => Texture.Width;
        public float Height => Texture.Height;

        public void JustifyOrigin(float x, float y) => Origin = new(Width * x, Height * y);
    }

    public static class GFX
    {
        public static Dictionary<string, MTexture> Game = new()
        {
            ["objects/mirror/glassbg"] = new(0, 0, 40, 40)
        };
    }

    public class TrackedAsAttribute(Type type) : Attribute;
}

namespace MonoMod.Utils
{
    public class DynData<T>(T target)
    {
        public object this[string name]
        {
            get => Field(name).GetValue(target);
            set => Field(name).SetValue(target, value);
        }

        public TValue Get<TValue>(string name) => (TValue)this[name];

        /// <summary>
        /// Only non-public instance fields are found here, and an unknown name fails; MonoMod's
        /// DynData also reaches public members and keeps unknown names as extra data.
        /// </summary>
        private static FieldInfo Field(string name) => typeof(T).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
    }
}

namespace Celeste
{
    public class EntityData : Dictionary<string, string>
    {
        public string Attr(string key, string defaultValue) => this.GetValueOrDefault(key, defaultValue);
    }

    public class ResortMirror(EntityData data, Vector2 offset) : Entity
    {
        private Image bg, frame;

        public virtual void Added(Scene scene)
        {
            Add(frame = new(new(0, 0, 32, 48)));
            Add(bg = new(GFX.Game["objects/mirror/glassbg"]));
        }
    }
}

namespace Celeste.Mod
{
    public abstract class EverestModule
    {
        public abstract void Load();

        public abstract void Unload();

        public static void Main(string[] args)
        {
            new ResortMirrorReskinModule().Load();
            EntityData data = new();
            if (args.Length == 3)
            {
                GFX.Game[data["path"] = args[0]] = new(0, 0, int.Parse(args[1]), int.Parse(args[2]));
            }
            ResortMirror mirror = (ResortMirror)Activator.CreateInstance(typeof(Scene).Assembly.GetTypes().Single(type => type.GetCustomAttribute<Entities.CustomEntityAttribute>()?.Id == "ResortMirrorReskin/1"), data, Vector2.Zero);
            mirror.Added(new());
            foreach (Image image in mirror)
            {
                Console.WriteLine($"{image.Texture.X},{image.Texture.Y} {image.Texture.Width}x{image.Texture.Height} {image.Origin}");
            }
            ResortMirrorReskinModule.Instance.Unload();
        }
    }
}

namespace Celeste.Mod.Entities
{
    public class CustomEntityAttribute(string id) : Attribute
    {
        public string Id = id;
    }
}
