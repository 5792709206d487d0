/*
 * Splits a character stream into words using a table-driven state machine, pulling text in chunks
 * through a TokenizerDataSourceProc delegate; SqlTokenizer drives it with StringReader and the
 * query string. Spaces, tabs and line breaks separate words, while quoted text and parenthesised
 * groups are collected whole, and a ';' or an exhausted source ends the input. The read state
 * (_state, _iPos, _availableChars) lives in fields, so each GetWord call resumes where the
 * previous one stopped, and EndOfFile reports whether the last call reached the end.
 * _stringPosition is static, so StringReader's read position is shared by every instance and reset
 * by each constructor, which is why SqlTokenizer builds and parses under one lock.
 */
using System;

namespace evrilix.ListLabel19.DataProviders
{
    class Tokenizer
    {
        /// <summary>
        /// Chunk filled by the data source; GetWord reads it at _iPos while _availableChars counts
        /// what is left.
        /// </summary>
        private char[] _inBuffer = new char[2 * 16384];
        /// <summary>
        /// Collects the characters of the current word; GetWord swaps in a fresh zeroed array of
        /// the same size on every call.
        /// </summary>
        private char[] _wordBuffer = new char[2 * 16384];
        private int[,] _stateTransitionTable;
        private int[,] _stateActionTable;
        /// <summary>
        /// Row index into both tables; it carries over between GetWord calls.
        /// </summary>
        private int _state;        
        /// <summary>
        /// Either 0 or 4, taken from the end-of-input bit of the last action read from the table.
        /// </summary>
        private int _endOfFile;
        private int _availableChars;
        private int _iPos;
        private int _wordBufferPos;
        /// <summary>
        /// Static, so every instance and every call of StringReader shares this one read position.
        /// </summary>
        private static int _stringPosition;
        private TokenizerDataSourceProc _dataSource;
        private object _dataSourceArgument;
            
        /// <summary>
        /// A source writes up to characterCount characters into buffer and returns how many it
        /// wrote; GetWord treats a return of 0 as end of input.
        /// </summary>
        internal delegate int TokenizerDataSourceProc(
            char[] buffer,
            int characterCount,
            Object argument
        );

        public Tokenizer(
            TokenizerDataSourceProc source,
            Object argument
        )
        {
            // Rewinds the shared read position so StringReader starts at the beginning of the new
            // argument string.
            _stringPosition = 0;
            _dataSource = source;
            _dataSourceArgument = argument;

            // Indexed by current state and by the character category that GetWord computes; each
            // entry is the next state.
            _stateTransitionTable =
                new int[,]
                {
                    {6,0,0,1,2},
                    {6,1,0,1,1},
                    {6,3,4,5,2},
                    {6,3,4,5,2},
                    {6,4,4,5,2},
                    {6,5,4,5,5},
                    {6,6,6,6,6}
                } // _stateTransitionTable
            ;

            // Same indexing as the transition table; each entry is a bit set that GetWord splits
            // into its append, end-word and end-of-input parts.
            _stateActionTable =
                new int[,]
                {
                    {6,0,0,0,1},
                    {6,0,0,0,0},
                    {14,2,0,0,1},
                    {14,0,0,0,3},
                    {14,0,0,0,11},
                    {14,0,0,0,0},
                    {6,6,6,6,6}
                } // _stateActionTable
            ;
        }

        public static int StringReader(
            char[] buffer,
            int characterCount,
            Object argument
        )
        {
            // The argument is expected to be the query string passed to the constructor.
            string sql = argument as string;
            int i = _stringPosition;

            for (; i < characterCount && i < sql.Length; i++)
                buffer[i] = sql[i];

            // Example: for a 10-character string the first call copies 10 characters, moves the
            // position to 10 and returns 10; on the next call the loop does not run, i equals the
            // position, and 0 is returned.
            if (_stringPosition != i)
                _stringPosition = _stringPosition + i;
            else
                i = 0;

            return i;
        } // StringReader

        /// <summary>
        /// Returns the next word, or an empty string once the input has ended.
        /// </summary>
        public string GetWord()
        {
            char ch;
            int eCategory;
            int dwAction;
            int dwActionA;
            int dwActionR;
            // delimiter holds the opening quote character while inside quoted text; bracketCounter
            // is the current parenthesis depth.
            char delimiter = '\0';
            int bracketCounter = 0;

            _wordBuffer = new char[_wordBuffer.Length];

            _wordBufferPos = 0; // current position in the wordbuffer

            // get the next word
            while (true)
            {
                // The chunk is used up, so ask the source for the next one and restart at its
                // first slot.
                if (_availableChars == 0)
                {
                    _availableChars = _dataSource(
                        _inBuffer,
                        _inBuffer.Length,
                        _dataSourceArgument
                    );

                    _iPos = 0;
                } // if

                ch = _inBuffer[_iPos];

                // When the source returned 0, the character read above is ignored because the
                // category is forced to 0; a ';' also ends the input.
                if (_availableChars == 0 || (ch == ';'))
                    eCategory = 0;							// EOF

                else if ((ch == '\'') || (ch == '"'))
                {
                    eCategory = 4;							// Quote

                    // The matching quote character closes the quoted section, and any other quote
                    // opens one.
                    if (delimiter == ch)
                        delimiter = '\0';
                    else
                        delimiter = ch;
                }

                else if ((ch == ' ') || (ch == '\x0009'))
                    eCategory = 1;							// WHITESPACE

                else if ((ch == '\x000a') || (ch == '\x000d'))
                    eCategory = 2;							// NEWLINE

                else
                    eCategory = 4;							// jeder andere Char

                // At top level the tables decide what happens; inside quotes or brackets the else
                // branch takes over.
                if ((delimiter == 0) && (bracketCounter == 0))
                {
                    if (ch == '(')
                        bracketCounter++;

                    // A closing bracket at depth zero has no opening partner, so the query is
                    // rejected.
                    if (ch == ')')
                        throw new ArgumentException("Bracket mismatch in statement detected.");

                    // get the action required
                    dwActionA = _stateActionTable[_state, eCategory];

                    // Bit 1 appends the character, bit 2 ends the word before it, and bit 4 marks
                    // end of input.
                    dwAction = dwActionA & 1;
                    dwActionR = dwActionA & 2;
                    _endOfFile = dwActionA & 4;
                }
                else
                {
                    if (delimiter == 0)
                    {
                        if (ch == '(')
                            bracketCounter++;
                        if (ch == ')')
                            bracketCounter--;
                    }

                    // Inside quotes or brackets every character is kept, the word is never ended,
                    // and a ';' does not end the input.
                    dwAction = 1;
                    dwActionR = 0;
                    _endOfFile = 0;
                } // if

                // go to the new state
                _state = _stateTransitionTable[_state, eCategory];

                // execute the required action
                if ((dwActionR != 0) && (_wordBufferPos != 0))
                    break;

                // a pattern match, append to the buffer
                if ((dwAction != 0))
                    _wordBuffer[_wordBufferPos++] = ch;

                // This is reached only when the word was not ended above; after a break the ending
                // character is left unconsumed for the next call.
                _iPos++;
                _availableChars--;
            } // while

            // null terminate
            _wordBuffer[_wordBufferPos] = '\0';

            return new string(_wordBuffer, 0, _wordBufferPos);
        } // GetWord

        /// <summary>
        /// SqlTokenizer keeps reading while this is 0.
        /// </summary>
        public int EndOfFile { get { return _endOfFile; } }
    } // class Tokenizer
}
