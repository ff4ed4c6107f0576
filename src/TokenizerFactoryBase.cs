/*
 * Builds the chain of writer decorators that the options select, ending at a TokenCollector that
 * passes finished lines to the handler. DefaultTokenizerFactory wraps that chain in a tokenizer
 * with a configured lexer. Each new decorator wraps the previous writer, so the last one added
 * sees tokens first. The order is block markers, then parentheses, then the name filters, then the
 * literal filters, then the collector.
 */
using au.com.rendaro.simian;
using java.io;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal abstract class TokenizerFactoryBase : Object, IParserFactory
    {
        public abstract IStreamParser CreateParser(ILineHandler handler, Options options);

        internal TokenizerFactoryBase()
        {
        }

        protected internal IValueWriter BuildListenerChain(ILineHandler handler, Options options)
        {
            Assert.NotNull(options, "options");
            IValueWriter writer = new TokenCollector(handler);
            // IGNORE_LITERALS already covers characters, strings and numbers, so when it is set
            // the finer literal options are not consulted.
            if (options.hasOption(Option.IGNORE_LITERALS))
            {
                writer = new IgnoreLiteralsListener(writer);
            }
            else
            {
                // For characters and for strings alike, dropping the literal wins over ignoring
                // its case. With both IGNORE_STRINGS and IGNORE_STRING_CASE set, only strings are
                // dropped.
                if (options.hasOption(Option.IGNORE_CHARACTERS))
                {
                    writer = new IgnoreCharacterLiteralsListener(writer);
                }
                else if (options.hasOption(Option.IGNORE_CHARACTER_CASE))
                {
                    writer = new IgnoreCharacterCaseListener(writer);
                }
                if (options.hasOption(Option.IGNORE_STRINGS))
                {
                    writer = new IgnoreStringsListener(writer);
                }
                else if (options.hasOption(Option.IGNORE_STRING_CASE))
                {
                    writer = new IgnoreStringCaseListener(writer);
                }
                if (options.hasOption(Option.IGNORE_NUMBERS))
                {
                    writer = new IgnoreNumbersListener(writer);
                }
            }
            // IGNORE_IDENTIFIERS already replaces every non-keyword word, so the case, variable
            // and subtype options are skipped; otherwise those three can combine.
            if (options.hasOption(Option.IGNORE_IDENTIFIERS))
            {
                writer = new IgnoreIdentifiersListener(writer);
            }
            else
            {
                if (options.hasOption(Option.IGNORE_IDENTIFIER_CASE))
                {
                    writer = new IgnoreIdentifierCaseListener(writer);
                }
                if (options.hasOption(Option.IGNORE_VARIABLE_NAMES))
                {
                    writer = new IgnoreVariableNamesListener(writer);
                }
                // Added after the case filter, so the subtype filter runs first and still sees
                // capitals: "FileInputStream" becomes "Stream", then "stream".
                if (options.hasOption(Option.IGNORE_SUBTYPE_NAMES))
                {
                    writer = new IgnoreSubtypeNamesListener(writer);
                }
            }
            if (options.hasOption(Option.BALANCE_PARENTHESES))
            {
                writer = new ParenthesesListener(writer);
            }
            if (options.hasOption(Option.IGNORE_BLOCKS))
            {
                // The option's value is cast to BlockMarkers, and it is wrapped outermost so
                // tokens inside a marked block are dropped before the parentheses depth sees them.
                BlockMarkers markers = (BlockMarkers)options.getOption(Option.IGNORE_BLOCKS);
                writer = new BlockMarkerListener(writer, markers);
            }
            return writer;
        }
    }

    internal sealed class DefaultTokenizerFactory : TokenizerFactoryBase
    {
        internal DefaultTokenizerFactory()
        {
        }

        public override IStreamParser CreateParser(ILineHandler handler, Options options)
        {
            // Each parser gets a chain of its own, so nesting depth and block state are not shared
            // between parsers.
            return new DefaultTokenizerFactory.DefaultTokenizer(BuildListenerChain(handler, options));
        }

        internal sealed class DefaultTokenizer : SourceTokenizer
        {
            public DefaultTokenizer(IValueWriter writer) : base(writer)
            {
            }

            public override int ParseReader(Reader reader)
            {
                // Underscore and '#' are made word characters, both comment styles are enabled and
                // returned as tokens, semicolons are treated as whitespace, and '.' and '/' are
                // set as ordinary characters.
                Lexer tokenizer = new Lexer(reader);
                tokenizer.SetDefaultSyntax();
                tokenizer.WordChars('_', '_');
                tokenizer.WordChars('#', '#');
                tokenizer.SlashStarComments(true);
                tokenizer.SlashSlashComments(true);
                tokenizer.ParseNumbers(true);
                tokenizer.WhitespaceChars(';', ';');
                tokenizer.OrdinaryChar('.');
                tokenizer.OrdinaryChar('/');
                tokenizer.ReturnComments(true);
                return ProcessTokens(tokenizer);
            }
        }
    }
}
