// Stands in for the Java class library of the conversion runtime (IKVM), backed by .NET:
// the marker attributes the converter left on the code. They carry nothing at run time.
namespace IKVM.Attributes
{
    [global::System.Flags]
    public enum Modifiers { Private = 0x0002, Static = 0x0008, Final = 0x0010, Super = 0x0020 }

    public sealed class ModifiersAttribute : global::System.Attribute { public ModifiersAttribute(Modifiers modifiers) { } }

    public sealed class ThrowsAttribute : global::System.Attribute { public ThrowsAttribute(string[] classes) { } }

    public sealed class HideFromReflectionAttribute : global::System.Attribute { }

    public sealed class HideFromJavaAttribute : global::System.Attribute { }

    public sealed class InnerClassAttribute : global::System.Attribute { public InnerClassAttribute(string innerClassName, Modifiers modifiers) { } }

    public sealed class ImplementsAttribute : global::System.Attribute { public ImplementsAttribute(string[] interfaces) { } }

    public sealed class SourceFileAttribute : global::System.Attribute { public SourceFileAttribute(string file) { } }
}
