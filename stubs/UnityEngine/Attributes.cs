// Stand-in for Unity's engine (UnityEngine): the editor's attributes that the game's scripts carry,
// which do nothing here, and the UI namespace that MTransition imports.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspectorAttribute : Attribute
    {
    }
}

namespace UnityEngine.UI
{
}
