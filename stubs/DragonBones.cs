// Stand-in for the DragonBones runtime (not DragonBones itself): an armature that remembers the
// animation it was last told to play and hands frame events to its listeners. DispatchEvent is the
// host's lever for a frame event; no animation data is read or drawn.
using System.Collections.Generic;
using UnityEngine;

namespace DragonBones
{
    public delegate void ListenerDelegate<T>(string type, T eventObject);

    public class EventObject
    {
        public string name;
    }

    public class Animation
    {
        public string lastAnimationName { get; private set; }
        public int lastPlayTimes { get; private set; }

        public void Play(string animationName, int playTimes = -1)
        {
            lastAnimationName = animationName;
            lastPlayTimes = playTimes;
        }
    }

    public class UnityArmatureComponent : MonoBehaviour
    {
        readonly Dictionary<string, List<ListenerDelegate<EventObject>>> listeners = new Dictionary<string, List<ListenerDelegate<EventObject>>>();
        public Animation animation { get; } = new Animation();

        public void AddEventListener(string type, ListenerDelegate<EventObject> listener)
        {
            if (!listeners.ContainsKey(type)) listeners[type] = new List<ListenerDelegate<EventObject>>();
            listeners[type].Add(listener);
        }

        public void DispatchEvent(string type, EventObject eventObject)
        {
            if (listeners.TryGetValue(type, out var list))
                foreach (var listener in list.ToArray()) listener(type, eventObject);
        }
    }
}
