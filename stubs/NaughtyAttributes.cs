// Stand-in for NaughtyAttributes' Foldout marker, which only groups fields in Unity's inspector.
using System;

namespace NaughtyAttributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FoldoutAttribute : Attribute
    {
        public FoldoutAttribute(string name, bool styled = false)
        {
        }
    }
}
