/*
 * Builds the formula token object that matches a BIFF formula token id. GetToken switches on
 * FormulaTokenId and returns a newly constructed token on every call, so no instance is shared and
 * the class keeps no state. Many token kinds come in three forms, and each form maps to one class
 * given a different AccessorType. Operator tokens share a class and receive their operator kind
 * instead. TestTokens uses reflection to feed stored id values through GetToken, so an id with no
 * case surfaces as an exception.
 */
using System;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;
using AlroRia.Spreadsheet.Expressions;
using System.Reflection;

namespace AlroRia.Spreadsheet.Formats.Biff 
{
    static class FormulaTokenFactory 
    {
        /// <summary>
        /// Reads every static field declared on this class, public or not, takes each value as a
        /// FormulaTokenId and passes it to GetToken. The returned token is not kept: the only
        /// observable effect is whether a lookup or a constructor throws. An id without a case ends
        /// the loop with NotImplementedException.
        /// </summary>
        public static void TestTokens() 
        {
            var fields = typeof(FormulaTokenFactory).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (var field in fields)
            {
                // The target is null because the fields are static. A field holding null would
                // make the unboxing cast throw NullReferenceException before GetToken is reached.
                var id = (FormulaTokenId)field.GetValue(null);
                var token = GetToken(id);
            }
        }

        /// <summary>
        /// The order of the cases is irrelevant because the switch matches by value. For the
        /// three-form families, the plain id passes AccessorType.Reference, the id with a V suffix
        /// passes Value, and the id with an A suffix passes Array. For example, RefV runs new
        /// RefToken(AccessorType.Value), and AreaNA runs new AreaNToken(AccessorType.Array).
        /// </summary>
        public static FormulaToken GetToken(FormulaTokenId id) 
        {
            switch (id) 
            {
                // These constant tokens take no constructor argument, so their type alone
                // identifies them.
                case FormulaTokenId.Bool :
                    return new BooleanToken();
                case FormulaTokenId.Err :
                    return new ErrorToken();
                case FormulaTokenId.Int :
                    return new IntegerToken();
                
                // Binary tokens
                case FormulaTokenId.Add :
                    // All eleven arithmetic and comparison ids build the same BinaryToken class
                    // and differ only in the BinaryOperatorType they pass. For example, GE passes
                    // GreaterThanOrEquals and NE passes NotEquals.
                    return new BinaryToken(BinaryOperatorType.Add );
                case FormulaTokenId.Sub :
                    return new BinaryToken(BinaryOperatorType.Subtract);
                case FormulaTokenId.Mul :
                    return new BinaryToken(BinaryOperatorType.Multiply );
                case FormulaTokenId.Div :
                    return new BinaryToken(BinaryOperatorType.Divide );
                case FormulaTokenId.Power :
                    return new BinaryToken(BinaryOperatorType.Power);
                case FormulaTokenId.GT :
                    return new BinaryToken(BinaryOperatorType.GreaterThan);
                case FormulaTokenId.GE :
                    return new BinaryToken(BinaryOperatorType.GreaterThanOrEquals);
                case FormulaTokenId.LT :
                    return new BinaryToken(BinaryOperatorType.LessThan);
                case FormulaTokenId.LE :
                    return new BinaryToken(BinaryOperatorType.LessThanOrEquals);
                case FormulaTokenId.EQ :
                    return new BinaryToken(BinaryOperatorType.Equals);
                case FormulaTokenId.NE :
                    return new BinaryToken(BinaryOperatorType.NotEquals);
                
                // Unary tokens
                case FormulaTokenId.Uminus :
                    // Uminus maps to Negate and Uplus maps to Positive. Percent is not in this
                    // group, because it has its own PercentToken further down.
                    return new UnaryToken(UnaryOperatorType.Negate);
                case FormulaTokenId.Uplus :
                    return new UnaryToken(UnaryOperatorType.Positive);
                
                // Reference tokens
                case FormulaTokenId.RefNV :
                    // RefN, Ref and Ref3d ids build three distinct classes, RefNToken, RefToken
                    // and Ref3DToken, and each takes the accessor form from the id suffix.
                    return new RefNToken(AccessorType.Value);
                case FormulaTokenId.RefN :
                    return new RefNToken(AccessorType.Reference);
                case FormulaTokenId.RefNA :
                    return new RefNToken(AccessorType.Array);

                case FormulaTokenId.RefV :
                    return new RefToken(AccessorType.Value);
                case FormulaTokenId.Ref :
                    return new RefToken(AccessorType.Reference);
                case FormulaTokenId.RefA :
                    return new RefToken(AccessorType.Array);

                case FormulaTokenId.Ref3dV :
                    return new Ref3DToken(AccessorType.Value);
                case FormulaTokenId.Ref3d :
                    return new Ref3DToken(AccessorType.Reference);
                case FormulaTokenId.Ref3dA :
                    return new Ref3DToken(AccessorType.Array);

                // In the Name and NameX groups the cases are listed in Array, Reference, Value
                // order, the reverse of the Ref groups. The mapping still follows the same suffix
                // rule.
                case FormulaTokenId.NameA :
                    return new NameToken(AccessorType.Array);
                case FormulaTokenId.Name :
                    return new NameToken(AccessorType.Reference);
                case FormulaTokenId.NameV :
                    return new NameToken(AccessorType.Value);

                case FormulaTokenId.NameXA :
                    return new NameXToken(AccessorType.Array);
                case FormulaTokenId.NameX :
                    return new NameXToken(AccessorType.Reference);
                case FormulaTokenId.NameXV :
                    return new NameXToken(AccessorType.Value);

                // Constant token
                case FormulaTokenId.Str :
                    // Str has a single form, so StringConstantToken takes no accessor.
                    return new StringConstantToken();
                
               // Function variable tokens
                case FormulaTokenId.FuncVarA :
                    // FuncVar ids build FunctionVarToken and Func ids build FunctionToken. These
                    // are two separate classes, each with the same three accessor forms.
                    return new FunctionVarToken(AccessorType.Array);
                case FormulaTokenId.FuncVar :
                    return new FunctionVarToken(AccessorType.Reference);
                case FormulaTokenId.FuncVarV :
                    return new FunctionVarToken(AccessorType.Value);
                
                // Function tokens
                case FormulaTokenId.FuncA :
                    return new FunctionToken(AccessorType.Array);
                case FormulaTokenId.Func :
                    return new FunctionToken(AccessorType.Reference);
                case FormulaTokenId.FuncV :
                    return new FunctionToken(AccessorType.Value);

                // Mechanical tokens
                case FormulaTokenId.Exp :
                    // Exp builds an ArrayFormulaReferenceToken and Paren builds a
                    // ParenthesesToken. Neither takes an argument.
                    return new ArrayFormulaReferenceToken();
                case FormulaTokenId.Paren :
                    return new ParenthesesToken();
                
                // Area 3D Tokens
                case FormulaTokenId.Area3dA :
                    // Area3d, Area and AreaN ids build three separate classes, in parallel with
                    // the Ref3d, Ref and RefN groups above.
                    return new Area3DToken(AccessorType.Array);
                case FormulaTokenId.Area3d :
                    return new Area3DToken(AccessorType.Reference);
                case FormulaTokenId.Area3dV :
                    return new Area3DToken(AccessorType.Value);

                // Area tokens
                case FormulaTokenId.AreaA :
                    return new AreaToken(AccessorType.Array);
                case FormulaTokenId.Area :
                    return new AreaToken(AccessorType.Reference);
                case FormulaTokenId.AreaV :
                    return new AreaToken(AccessorType.Value);

                // AreaNTokens
                case FormulaTokenId.AreaNA :
                    return new AreaNToken(AccessorType.Array);
                case FormulaTokenId.AreaN :
                    return new AreaNToken(AccessorType.Reference);
                case FormulaTokenId.AreaNV :
                    return new AreaNToken(AccessorType.Value);

                // Attr and Num each have a single form and take no constructor argument.
                case FormulaTokenId.Attr :
                    return new AttributeToken();
                case FormulaTokenId.Num :
                    return new NumberToken();
                
                // RefError tokens
                case FormulaTokenId.RefErrA :
                    // RefErr, RefErr3d, AreaErr3d and AreaErr each build their own class. Each
                    // class still follows the V/A suffix rule for its accessor.
                    return new RefErrorToken(AccessorType.Array);
                case FormulaTokenId.RefErr :
                    return new RefErrorToken(AccessorType.Reference);
                case FormulaTokenId.RefErrV :
                    return new RefErrorToken(AccessorType.Value);

                case FormulaTokenId.RefErr3dA :
                    return new RefError3DToken(AccessorType.Array);
                case FormulaTokenId.RefErr3d :
                    return new RefError3DToken(AccessorType.Reference);
                case FormulaTokenId.RefErr3dV :
                    return new RefError3DToken(AccessorType.Value);

                case FormulaTokenId.AreaErr3dA :
                    return new AreaError3DToken(AccessorType.Array);
                case FormulaTokenId.AreaErr3d :
                    return new AreaError3DToken(AccessorType.Reference);
                case FormulaTokenId.AreaErr3dV :
                    return new AreaError3DToken(AccessorType.Value);

                case FormulaTokenId.AreaErrA :
                    return new AreaErrorToken(AccessorType.Array);
                case FormulaTokenId.AreaErr :
                    return new AreaErrorToken(AccessorType.Reference);
                case FormulaTokenId.AreaErrV :
                    return new AreaErrorToken(AccessorType.Value);

                // Array entry tokens
                case FormulaTokenId.ArrayA :
                    // The Array ids build ArrayToken, passing whichever accessor form the suffix
                    // selects.
                    return new ArrayToken(AccessorType.Array);
                case FormulaTokenId.Array :
                    return new ArrayToken(AccessorType.Reference);
                case FormulaTokenId.ArrayV :
                    return new ArrayToken(AccessorType.Value);

                // String concat
                case FormulaTokenId.Concat :
                    // Concat has its own ConcatToken rather than a BinaryOperatorType passed to
                    // BinaryToken.
                    return new ConcatToken();
                
                // Binary range tokens
                case FormulaTokenId.MemAreaA :
                    // Six Mem families follow the same pattern: MemArea, MemAreaN, MemErr,
                    // MemFunc, MemNoMem and MemNoMemN. Each id builds its own class with the
                    // accessor its suffix selects.
                    return new MemAreaToken(AccessorType.Array);
                case FormulaTokenId.MemArea :
                    return new MemAreaToken(AccessorType.Reference);
                case FormulaTokenId.MemAreaV :
                    return new MemAreaToken(AccessorType.Value);

                case FormulaTokenId.MemAreaNA :
                    return new MemAreaNToken(AccessorType.Array);
                case FormulaTokenId.MemAreaN :
                    return new MemAreaNToken(AccessorType.Reference);
                case FormulaTokenId.MemAreaNV :
                    return new MemAreaNToken(AccessorType.Value);

                case FormulaTokenId.MemErrA :
                    return new MemErrorToken(AccessorType.Array);
                case FormulaTokenId.MemErr :
                    return new MemErrorToken(AccessorType.Reference);
                case FormulaTokenId.MemErrV :
                    return new MemErrorToken(AccessorType.Value);

                case FormulaTokenId.MemFuncA :
                    return new MemFuncToken(AccessorType.Array);
                case FormulaTokenId.MemFunc :
                    return new MemFuncToken(AccessorType.Reference);
                case FormulaTokenId.MemFuncV :
                    return new MemFuncToken(AccessorType.Value);

                case FormulaTokenId.MemNoMemA :
                    return new MemNoMemToken(AccessorType.Array);
                case FormulaTokenId.MemNoMem :
                    return new MemNoMemToken(AccessorType.Reference);
                case FormulaTokenId.MemNoMemV :
                    return new MemNoMemToken(AccessorType.Value);

                case FormulaTokenId.MemNoMemNA :
                    return new MemNoMemNToken(AccessorType.Array);
                case FormulaTokenId.MemNoMemN :
                    return new MemNoMemNToken(AccessorType.Reference);
                case FormulaTokenId.MemNoMemNV :
                    return new MemNoMemNToken(AccessorType.Value);

                // These ids each have a single form and take no constructor argument. Several map
                // to classes with different names: Range builds BoundingRangeToken, Isect builds
                // CellRangeIntersectionToken, and Union builds RangeListToken.
                case FormulaTokenId.None :
                    return new NoneToken();
                case FormulaTokenId.Percent :
                    return new PercentToken();
                case FormulaTokenId.MissArg :
                    return new MissingArgumentToken();
                case FormulaTokenId.Sheet :
                    return new SheetToken();
                case FormulaTokenId.Range :
                    return new BoundingRangeToken();
                case FormulaTokenId.Isect :
                    return new CellRangeIntersectionToken();
                case FormulaTokenId.Union :
                    return new RangeListToken();
                case FormulaTokenId.EndSheet :
                    return new EndSheetToken();
                case FormulaTokenId.Extended :
                    return new ExtendedToken();

                // FuncCE ids build FunctionCeToken, which is separate from both FunctionToken and
                // FunctionVarToken.
                case FormulaTokenId.FuncCEA :
                    return new FunctionCeToken(AccessorType.Array);
                case FormulaTokenId.FuncCE :
                    return new FunctionCeToken(AccessorType.Reference);
                case FormulaTokenId.FuncCEV :
                    return new FunctionCeToken(AccessorType.Value);
                case FormulaTokenId.Tbl :
                    return new TableToken();
                // This branch catches any id that has no case above. That includes a number cast
                // to FormulaTokenId that matches no named member.
                default :
                    // The message is the id's ToString. For a named member this gives the member
                    // name, and for an unnamed value it gives the number itself, so the failing id
                    // can be identified.
                    throw new NotImplementedException(id.ToString());
            }
        } 
    }
}
