// Stand-in for the NaughtyAttributes editor package: InfoBox shows a note in Unity's inspector and
// does nothing here.
using System;

namespace NaughtyAttributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class InfoBoxAttribute : Attribute
    {
        public InfoBoxAttribute(string text)
        {
        }
    }
}
