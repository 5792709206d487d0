using System;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Splits a query into its SELECT, FROM, WHERE and ORDER BY parts.
    /// </summary>
    class SqlTokenizer
    {
        private string _query;
        private string _select;
        private string _from;
        private string _where;
        private string _orderby;
        private Tokenizer _tokenizer;

        /// <summary>
        /// Create a new instance of the class and tokenize a query.
        /// </summary>
        /// <param name="query">The query (SELECT... ORDER BY) with or without ORDER BY statement.</param>
        public SqlTokenizer(string query)
        {
            // A null query throws here.
            _query = query.Trim();

            // Tokenizer.StringReader reads from a static position that every Tokenizer constructor
            // resets. The shared lock keeps two queries from being tokenized at the same time.
            lock (processingLock)
            {
                _tokenizer = new Tokenizer(new Tokenizer.TokenizerDataSourceProc(Tokenizer.StringReader), _query);
                ParseStatement();
            }
        }

        /// <summary>
        /// Return the part with SELECT.
        /// </summary>
        public string Select
        {
            get { return _select; }
        }

        /// <summary>
        /// Return the part with FROM.
        /// </summary>
        public string From
        {
            get { return _from; }
        }

        /// <summary>
        /// Return the part with WHERE.
        /// </summary>
        public string Where
        {
            get { return _where; }
        }

        /// <summary>
        /// Return the part with ORDER BY.
        /// </summary>
        public string OrderBy
        {
            get { return _orderby; }
        }

        /// <summary>
        /// Every word is appended with a leading space. Example: "SELECT a, b FROM t" gives Select
        /// " a, b" and From " t". Missing parts stay empty, never null.
        /// </summary>
        private void ParseStatement()
        {
            _select = string.Empty;
            _from = string.Empty;
            _where = string.Empty;
            _orderby = string.Empty;

            string word = string.Empty;
            bool orderclause = false;
            bool fromclause = false;
            bool whereclause = false;

            word = _tokenizer.GetWord();

            // starts with SELECT
            if (word.ToUpperInvariant() != "SELECT")
                throw new ArgumentException("Query needs to be in the format SELECT ... WHERE ... ORDER BY ...");

            // everything is SELECT
            do
            {
                word = _tokenizer.GetWord();

                if (word.ToUpperInvariant() == "FROM")
                {
                    fromclause = true;
                    break;
                }

                _select += " " + word;
            } while (_tokenizer.EndOfFile == 0);

            // Without FROM, only Select is filled.
            if (!fromclause)
                return;

            // everything is FROM
            do
            {
                word = _tokenizer.GetWord();

                if (word.ToUpperInvariant() == "WHERE")
                {
                    whereclause = true;
                    break;
                }

                // ORDER ends the FROM part only when followed by BY. Otherwise both words stay in
                // the clause.
                if (word.ToUpperInvariant() == "ORDER")
                {
                    string wordLook = string.Empty;

                    if (_tokenizer.EndOfFile == 0)
                    {
                        wordLook = _tokenizer.GetWord();

                        if (wordLook.ToUpperInvariant() == "BY")
                        {
                            orderclause = true;
                            break;
                        }

                        word += " " + wordLook;
                    }
                }

                _from += " " + word;
            } while (_tokenizer.EndOfFile == 0);

            if (!whereclause && !orderclause)
                return;

            // WHERE, further on
            while (!orderclause)
            {
                word = _tokenizer.GetWord();

                if (word.ToUpperInvariant() == "ORDER")
                {
                    string wordLook = string.Empty;

                    if (_tokenizer.EndOfFile == 0)
                    {
                        wordLook = _tokenizer.GetWord();

                        if (wordLook.ToUpperInvariant() == "BY")
                            break;

                        word += " " + wordLook;
                    }
                }

                _where += " " + word;

                if (_tokenizer.EndOfFile != 0)
                    return;
            }

            // everything is ORDER BY
            do
            {
                word = _tokenizer.GetWord();
                _orderby += " " + word;
            } while (_tokenizer.EndOfFile == 0);
        }

        private static object processingLock = new object();
    }
}
