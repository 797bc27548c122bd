// Plain stand-in for DragonBones: the factory loads nothing and builds an armature component on a placeholder
// object (with the "Germany" child the flag code finds), whose animation keeps its state.
using UnityEngine;

namespace DragonBones
{
    public class DragonBonesData { }

    public class TextureAtlasData { }

    public class EventObject { }

    public class AnimationState
    {
        public string name { get; internal set; }
    }

    public class Animation
    {
        public bool isPlaying { get; private set; }

        public AnimationState Play(string animationName = null, int playTimes = -1)
        {
            isPlaying = true;
            return new AnimationState { name = animationName };
        }

        /// <summary>
        /// The name is ignored here, so any Stop clears isPlaying; DragonBones stops only the named
        /// animation's state, or all states when the name is null.
        /// </summary>
        public void Stop(string animationName) { isPlaying = false; }
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        public Animation animation { get; } = new Animation();
    }

    public class UnityFactory
    {
        public static UnityFactory factory { get; } = new UnityFactory();

        public DragonBonesData LoadDragonBonesData(string dragonBonesJSONPath, string name = null, float scale = 0.01f) { return new DragonBonesData(); }

        public TextureAtlasData LoadTextureAtlasData(string textureAtlasJSONPath, string name = null, float scale = 1, bool isUGUI = false) { return new TextureAtlasData(); }

        public UnityArmatureComponent BuildArmatureComponent(string armatureName, string dragonBonesName = "", string skinName = null,
            string textureAtlasName = null, GameObject gameObject = null, bool isUGUI = false)
        {
            return (gameObject ?? Host.Placeholder(armatureName)).AddComponent<UnityArmatureComponent>();
        }

        public void Clear(bool disposeData = true) { }
    }
}
