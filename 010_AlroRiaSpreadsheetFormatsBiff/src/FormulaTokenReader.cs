using AlroRia.Spreadsheet.Formats.Biff.Tokens;
using AlroRia.zDebug;

namespace AlroRia.Spreadsheet.Formats.Biff
{
    sealed class FormulaTokenReader
    {
        public FormulaTokenReader(FormulaReadContext context)
        { 
            _context = context;
        }
        /// <summary>
        /// Each call consumes one token from the context's reader, advancing its position.
        /// </summary>
        public FormulaToken ReadToken()
        {

            FormulaTokenFactory.TestTokens(); 

            // The type byte comes first, so ReadContent expects the stream positioned just past
            // it.
            FormulaTokenId tokenid = (FormulaTokenId)_context.Reader.ReadByte();
           
            //Create the token.
            var token = FormulaTokenFactory.GetToken(tokenid);

            //For testing purposes.
            token.AssertReadWrite(_context);

            //Read the rest of the token's content.
            token.ReadContent(_context);

            //Return the token.
            return token;
        }

        private readonly FormulaReadContext _context;

    }
}
