// Stand-in for the FMOD Studio runtime and its Unity integration: events are created by path and
// starting one prints it; no sound is played.
using System;

namespace FMOD.Studio
{
    public struct EventInstance
    {
        internal string m_sPath;

        public void start()
        {
            Console.WriteLine("FMOD event " + m_sPath + " started");
        }
    }
}

namespace FMODUnity
{
    public class EventRefAttribute : Attribute
    {
    }

    public static class RuntimeManager
    {
        public static FMOD.Studio.EventInstance CreateInstance(string path)
        {
            return new FMOD.Studio.EventInstance { m_sPath = path };
        }
    }
}
