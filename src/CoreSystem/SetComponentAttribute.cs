using System;

namespace CoreSystem
{
    /// <summary>
    /// Binds a field to a scene object, resolved by CoreMonoBehaviour before Awake:
    /// a child path from the component ("a/b"), "this" for the component's own object, a path from above
    /// ("./a/b", searched from the ancestors), and with a count a "{0}" format filling an array 0..count-1.
    /// A path that is not a child may name a root object of the scene ("BottomCanvas").
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SetComponentAttribute : Attribute
    {
        public readonly string path;
        public readonly int count;

        public SetComponentAttribute(string path)
        {
            this.path = path;
            count = 0;
        }

        public SetComponentAttribute(string format, int count)
        {
            path = format;
            this.count = count;
        }
    }

    /// <summary>Binds a field to the asset of that name (AssetLoad.Load of the field's type).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SetAssetAttribute : Attribute
    {
        public readonly string name;

        public SetAssetAttribute(string name)
        {
            this.name = name;
        }
    }

    /// <summary>Fills an array field with the assets of these names, in order.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SetAssetsAttribute : Attribute
    {
        public readonly string[] names;

        public SetAssetsAttribute(string[] names)
        {
            this.names = names;
        }
    }
}
