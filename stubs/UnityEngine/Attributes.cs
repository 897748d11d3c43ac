// Stand-in for Unity's script attributes (AddComponentMenu, RequireComponent, ExecuteInEditMode), written for this project.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        internal readonly string menu;
        public AddComponentMenu(string menuName) { menu = menuName; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
        public ExecuteInEditMode() { }
    }
}
