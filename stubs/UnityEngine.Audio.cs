// Stand-in for Unity's audio mixer (UnityEngine.Audio): exposed parameters are stored and printed,
// which is the volume the player would hear.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> _Parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            _Parameters[name] = value;
            Host.Print(string.Format("[{0}] {1} = {2} dB", this.name, name, value));
            return true;
        }

        public bool GetFloat(string name, out float value) => _Parameters.TryGetValue(name, out value);
    }
}
