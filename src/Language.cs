/*
 * Holds the fixed set of supported languages, each one a name plus the parser factory used for its
 * files. A single static map from file extension to Language is the only registry. Each
 * constructor call adds its own extensions to that map, so the static constructor must create the
 * map before building any language. Lookups by extension, the sorted list of languages, and
 * comparison all use this map and the language name.
 */
using System;
using System.Runtime.CompilerServices;
using au.com.rendaro.simian;

namespace au.com.rendaro.simian
{
	using Modifiers = IKVM.Attributes.Modifiers;
	using HideFromReflection = IKVM.Attributes.HideFromReflectionAttribute;
	using InnerClass = IKVM.Attributes.InnerClassAttribute;
	using Implements = IKVM.Attributes.ImplementsAttribute;
	using Throws = IKVM.Attributes.ThrowsAttribute;
	using SourceFileAttribute = IKVM.Attributes.SourceFileAttribute;
	[SourceFile(null)]
	[Implements(new string[] {"java.lang.Comparable"})]
	sealed public class Language : java.lang.Object, java.lang.Comparable
	{

		#region Implementation of java.lang.Comparable

		// Languages are ordered by name with an ordinal, case-sensitive comparison. That gives "C"
		// < "C#" < "C++" < "COBOL/ABAP", because the shorter prefix comes first and '#' (35) < '+'
		// (43) < 'O' (79). It also puts "JSP" before "Java", because 'S' (83) < 'a' (97).
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int compareTo(au.com.rendaro.simian.Language l)
		{
			Assert.NotNull(l, "other");
			return string.CompareOrdinal(name, l.name);
		}

		#endregion
		[IKVM.Attributes.ModifiersAttribute(Modifiers.Private | Modifiers.Final)]
		private string name;
		[IKVM.Attributes.ModifiersAttribute(Modifiers.Private | Modifiers.Final)]
		private IParserFactory parserFactory;
		[IKVM.Attributes.ModifiersAttribute(Modifiers.Private | Modifiers.Final | Modifiers.Static)]
		private static java.util.Map languagesByExtension;

		// Registers this instance under every extension it is given. A language with three
		// extensions gets three map entries that all point to the same object.
		[MethodImpl(MethodImplOptions.NoInlining)]
		Language(string languageName, string[] extensions, IParserFactory factory)
		{
			Assert.NotNull(languageName, "name");
			Assert.NotNull(extensions, "extensions");
			Assert.NotNull(factory, "parserFactory");
			name = languageName;
			parserFactory = factory;
			for (int index = 0; index < extensions.Length; ++index)
			{
				string extension = extensions[index];
				Assert.NotNull(extension, "extension");
				// put returns the earlier value for a key, so a second language claiming the same
				// extension fails this assertion. Extensions are matched exactly and
				// case-sensitively, so "java" and "JAVA" would count as different keys.
				Assert.IsTrue(languagesByExtension.put(extension, this) == null, "Duplicate extension: " + extension);
			}
		}

		static Language()
		{
			// The map must exist before the first Language is constructed below, or the put in the
			// constructor would fail.
			languagesByExtension = new java.util.HashMap();
			// Each EnsureInitialized call forces that factory's static constructor to run, which
			// fills its word sets before the factory instance is created.
			JavaParserFactory.EnsureInitialized();
			JavaLanguage = new au.com.rendaro.simian.Language("Java", new string[] {"java"}, new JavaParserFactory());
			GroovyParserFactory.EnsureGroovyInitialized();
			GroovyLanguage = new au.com.rendaro.simian.Language("Groovy", new string[] {"groovy"}, new GroovyParserFactory());
			JavaScriptParserFactory.EnsureInitialized();
			JavaScriptLanguage = new au.com.rendaro.simian.Language("JavaScript", new string[] {"javascript", "js"}, new JavaScriptParserFactory());
			CSharpParserFactory.EnsureInitialized();
			CSharpLanguage = new au.com.rendaro.simian.Language("C#", new string[] {"c#", "cs", "csharp"}, new CSharpParserFactory());
			CppParserFactory.EnsureInitialized();
			CppLanguage = new au.com.rendaro.simian.Language("C++", new string[] {"c++", "h++", "cpp", "hpp", "cplusplus"}, new CppParserFactory());
			CParserFactory.EnsureInitialized();
			CLanguage = new au.com.rendaro.simian.Language("C", new string[] {"c", "h", "m"}, new CParserFactory());
			CobolAbapLanguage = new au.com.rendaro.simian.Language("COBOL/ABAP", new string[] {"cobol", "abap"}, new CobolAbapParserFactory());
			RubyParserFactory.EnsureInitialized();
			RubyLanguage = new au.com.rendaro.simian.Language("Ruby", new string[] {"rb", "ruby"}, new RubyParserFactory());
			// Each markup-based language gets its own MarkupParserFactory instance, even though
			// the factory has no state of its own.
			XmlLanguage = new au.com.rendaro.simian.Language("XML", new string[] {"xml", "xsl", "xslt", "xsd"}, new MarkupParserFactory());
			HtmlLanguage = new au.com.rendaro.simian.Language("HTML", new string[] {"html", "htm"}, new MarkupParserFactory());
			JspLanguage = new au.com.rendaro.simian.Language("JSP", new string[] {"jsp"}, new MarkupParserFactory());
			AspLanguage = new au.com.rendaro.simian.Language("ASP", new string[] {"asp"}, new MarkupParserFactory());
			VisualBasicParserFactory.EnsureInitialized();
			VisualBasicLanguage = new au.com.rendaro.simian.Language("VB", new string[] {"vb", "frm", "bas", "cls"}, new VisualBasicParserFactory());
			// SQL uses the DefaultTokenizerFactory directly, with no word sets or extra filters.
			SqlLanguage = new au.com.rendaro.simian.Language("SQL", new string[] {"sql"}, new DefaultTokenizerFactory());
			PlainTextLanguage = new au.com.rendaro.simian.Language("Text", new string[] {"txt", "text"}, new MarkupParserFactory());
		}

		[SpecialName]
		public static void EnsureInitialized()
		{
		}

		public static au.com.rendaro.simian.Language JAVA
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return JavaLanguage;
			}
		}

		public static au.com.rendaro.simian.Language GROOVY
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return GroovyLanguage;
			}
		}

		public static au.com.rendaro.simian.Language JAVA_SCRIPT
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return JavaScriptLanguage;
			}
		}

		public static au.com.rendaro.simian.Language C_SHARP
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return CSharpLanguage;
			}
		}

		public static au.com.rendaro.simian.Language CPP
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return CppLanguage;
			}
		}

		public static au.com.rendaro.simian.Language C
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return CLanguage;
			}
		}

		public static au.com.rendaro.simian.Language COBOL_ABAP
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return CobolAbapLanguage;
			}
		}

		public static au.com.rendaro.simian.Language RUBY
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return RubyLanguage;
			}
		}

		public static au.com.rendaro.simian.Language XML
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return XmlLanguage;
			}
		}

		public static au.com.rendaro.simian.Language HTML
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return HtmlLanguage;
			}
		}

		public static au.com.rendaro.simian.Language JSP
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return JspLanguage;
			}
		}

		public static au.com.rendaro.simian.Language ASP
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return AspLanguage;
			}
		}

		public static au.com.rendaro.simian.Language VB
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return VisualBasicLanguage;
			}
		}

		public static au.com.rendaro.simian.Language SQL
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return SqlLanguage;
			}
		}

		public static au.com.rendaro.simian.Language TEXT
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return PlainTextLanguage;
			}
		}

		public string getName()
		{
			return name;
		}

		internal IParserFactory GetParserFactory()
		{
			return parserFactory;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int compareTo(object obj)
		{
			// The cast throws InvalidCastException for anything other than a Language, and a null
			// argument fails the assertion in the typed overload.
			return compareTo((au.com.rendaro.simian.Language)obj);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static java.util.SortedSet getValidLanguages()
		{
			// The map holds one entry per extension, so a language appears several times among its
			// values. Because the TreeSet keeps elements unique by compareTo on the name,
			// JavaScript (two extensions) appears once, giving one entry per language in name
			// order.
			return new java.util.TreeSet(languagesByExtension.values());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool isValidLanguage(string str)
		{
			// The argument is an extension, not a language name, so "js" is valid while
			// "JavaScript" is not.
			return languagesByExtension.containsKey(str);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static au.com.rendaro.simian.Language valueOf(string str)
		{
			// An unknown extension gives null from the map and then fails the assertion below.
			au.com.rendaro.simian.Language language = (au.com.rendaro.simian.Language)languagesByExtension.get(str);
			Assert.IsTrue(language != null, "invalid extension");
			return language;
		}

		public override string toString()
		{
			return name;
		}

		[IKVM.Attributes.HideFromJava]
		int System.IComparable.CompareTo(object obj)
		{
			return compareTo(obj);
		}

		// Each of these fields is assigned once in the static constructor and returned by the
		// matching upper-case property.
		internal static au.com.rendaro.simian.Language JavaLanguage;

		internal static au.com.rendaro.simian.Language GroovyLanguage;

		internal static au.com.rendaro.simian.Language JavaScriptLanguage;

		internal static au.com.rendaro.simian.Language CSharpLanguage;

		internal static au.com.rendaro.simian.Language CppLanguage;

		internal static au.com.rendaro.simian.Language CLanguage;

		internal static au.com.rendaro.simian.Language CobolAbapLanguage;

		internal static au.com.rendaro.simian.Language RubyLanguage;

		internal static au.com.rendaro.simian.Language XmlLanguage;

		internal static au.com.rendaro.simian.Language HtmlLanguage;

		internal static au.com.rendaro.simian.Language JspLanguage;

		internal static au.com.rendaro.simian.Language AspLanguage;

		internal static au.com.rendaro.simian.Language VisualBasicLanguage;

		internal static au.com.rendaro.simian.Language SqlLanguage;

		internal static au.com.rendaro.simian.Language PlainTextLanguage;
	}
}
