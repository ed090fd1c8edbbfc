/*
 * Replaces the resort mirror's glass background with a texture chosen per entity by its path
 * attribute, cropped to fit the existing frame.
 */
using Celeste.Mod.Entities;
using Microsoft.Xna.Framework;
using Monocle;
using Celeste.Mod;
using MonoMod.Utils;

namespace Celeste.Mod.ResortMirrorReskin
{
    [TrackedAs(typeof(ResortMirror))]
    [CustomEntity("ResortMirrorReskin/1")]
    public class ResortMirrorReskinEntity : ResortMirror
    {
        private MTexture newGlassBG;

        public ResortMirrorReskinEntity(EntityData data, Vector2 offset) : base(data, offset)
        {
            this.newGlassBG = GFX.Game[data.Attr("path", "objects/mirror/glassbg")];
        }

        public override void Added(Scene scene)
        {
            base.Added(scene);

            DynData<ResortMirror> mirrorData = new DynData<ResortMirror>(this);

            Remove(mirrorData["bg"] as Image);

            Image img = mirrorData.Get<Image>("frame");
            // The glass is sized from the frame: 2 pixels narrower and 12 shorter, so a 40x60
            // frame gives a 38x48 region.
            int width = (int)img.Width - 2;
            int height = (int)img.Height - 12;

            // The crop is centred horizontally and taken from the texture's bottom edge.
            mirrorData["bg"] = new Image(this.newGlassBG.GetSubtexture((this.newGlassBG.Width - width) / 2, this.newGlassBG.Height - height, width, height));

            Add(mirrorData["bg"] as Image);

            mirrorData.Get<Image>("bg").JustifyOrigin(0.5f, 1f);
        }
    }
}
