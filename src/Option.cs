/*
 * Defines the command-line options as static instances, each with a name, a usage pattern for its
 * parameters and a description. Constructing an option puts it into a shared name-keyed TreeMap,
 * so the class's own static fields fill that registry while the class initialises. isValidOption,
 * valueOf and getValidOptions then answer lookups and listings from that map. The registry holds
 * one entry per name.
 */
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// A named command-line option with its usage text. Every option constructed is registered
    /// as a valid option under its exact name.
    /// </summary>
    public sealed class Option : Object
    {
        /// <summary>
        /// Usage pattern shared by every on/off option, printed after the name in usage text.
        /// </summary>
        private const string BooleanParameters = "[+|-]";

        /// <summary>
        /// This field must stay declared above the option fields. Static initialisers run in
        /// textual order, so otherwise those constructors would call put on a null map. The keys
        /// are Strings in natural order, which is case-sensitive: "Language" would be a different
        /// key from "language".
        /// </summary>
        private static readonly Map ValidOptions = new TreeMap();

        public static readonly Option FAIL_ON_DUPLICATION = new Option("failOnDuplication", BooleanParameters, "Causes the check to fail when duplication is found");

        public static readonly Option LANGUAGE = new Option("language", "=EXT", "Assumes all files are in the language of the specified extension");

        public static readonly Option THRESHOLD = new Option("threshold", "=N", "Matches at least N significant lines (default 6, at least 2)");

        public static readonly Option IGNORE_BLOCKS = new Option("ignoreBlocks", "=START:END", "Ignores all lines between START and END markers");

        public static readonly Option BALANCE_PARENTHESES = new Option("balanceParentheses", BooleanParameters, "Joins lines until parentheses balance");

        public static readonly Option BALANCE_SQUARE_BRACKETS = new Option("balanceSquareBrackets", BooleanParameters, "Joins lines until square brackets balance");

        public static readonly Option IGNORE_CURLY_BRACES = new Option("ignoreCurlyBraces", BooleanParameters, "Ignores curly braces");

        public static readonly Option IGNORE_MODIFIERS = new Option("ignoreModifiers", BooleanParameters, "Ignores modifiers such as public and static");

        public static readonly Option IGNORE_REGIONS = new Option("ignoreRegions", BooleanParameters, "Ignores the lines of #region blocks");

        public static readonly Option IGNORE_LITERALS = new Option("ignoreLiterals", BooleanParameters, "Ignores the values of all literals");

        public static readonly Option IGNORE_CHARACTERS = new Option("ignoreCharacters", BooleanParameters, "Ignores the values of character literals");

        public static readonly Option IGNORE_CHARACTER_CASE = new Option("ignoreCharacterCase", BooleanParameters, "Ignores the case of character literals");

        public static readonly Option IGNORE_STRINGS = new Option("ignoreStrings", BooleanParameters, "Ignores the values of string literals");

        public static readonly Option IGNORE_STRING_CASE = new Option("ignoreStringCase", BooleanParameters, "Ignores the case of string literals");

        public static readonly Option IGNORE_NUMBERS = new Option("ignoreNumbers", BooleanParameters, "Ignores the values of numbers");

        public static readonly Option IGNORE_IDENTIFIERS = new Option("ignoreIdentifiers", BooleanParameters, "Ignores all identifiers");

        public static readonly Option IGNORE_IDENTIFIER_CASE = new Option("ignoreIdentifierCase", BooleanParameters, "Ignores the case of identifiers");

        public static readonly Option IGNORE_VARIABLE_NAMES = new Option("ignoreVariableNames", BooleanParameters, "Ignores the names of variables");

        public static readonly Option IGNORE_SUBTYPE_NAMES = new Option("ignoreSubtypeNames", BooleanParameters, "Ignores type names up to their last word");

        public static readonly Option REPORT_DUPLICATE_TEXT = new Option("reportDuplicateText", BooleanParameters, "Reports the text of each duplicate");

        private readonly string _name;

        private readonly string _parameters;

        private readonly string _description;

        public Option(string name, string parameters, string description)
        {
            Assert.NotNull(name, "name");
            Assert.NotNull(parameters, "parameters");
            Assert.NotNull(description, "description");
            _name = name;
            _parameters = parameters;
            _description = description;
            // Registration happens for any Option constructed anywhere, not just these fields. A
            // later option with a name already used overwrites the earlier entry.
            ValidOptions.put(name, this);
        }

        /// <summary>
        /// Every option constructed so far, sorted by name.
        /// </summary>
        public static Collection getValidOptions()
        {
            // values() is a view backed by the map, so options constructed after this call also
            // show up in it, still in name order.
            return ValidOptions.values();
        }

        public static bool isValidOption(string name)
        {
            // Only an exact, case-sensitive name matches. A null name makes the natural-ordered
            // TreeMap throw rather than return false.
            return ValidOptions.containsKey(name);
        }

        public static Option valueOf(string name)
        {
            // The cast cannot fail, because only the constructor puts into this private map and it
            // puts only Option instances.
            Option option = (Option)ValidOptions.get(name);
            // An unknown name gives null from the map and stops here with "invalid option" instead
            // of returning null to the caller.
            Assert.IsTrue(option != null, "invalid option");
            return option;
        }

        public string getName()
        {
            return _name;
        }

        public string getParameters()
        {
            return _parameters;
        }

        public string getDescription()
        {
            return _description;
        }

        public override string toString()
        {
            // Printing an option yields exactly the key that valueOf and isValidOption accept.
            return _name;
        }
    }
}
