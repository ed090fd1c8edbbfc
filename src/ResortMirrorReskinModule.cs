/*
 * Registers the mod with Everest, storing the constructed module in a static field; load and
 * unload do nothing.
 */
namespace Celeste.Mod.ResortMirrorReskin
{
    public class ResortMirrorReskinModule : EverestModule
    {
        public static ResortMirrorReskinModule Instance;


        public ResortMirrorReskinModule()
        {
            Instance = this;
        }

        public override void Load()
        {
        }

        public override void Unload()
        {
        }
    }
}
