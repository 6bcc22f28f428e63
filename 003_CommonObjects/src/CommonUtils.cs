/*
 * Small string helpers: parsing an enum by member name, checking for ASCII digits, and working
 * with NCalc expressions that write parameters in square brackets. GetExpressionParameters finds
 * parameter names by running the expression. Its handlers answer every parameter and function with
 * 1, and it records each name as NCalc asks for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NCalc;

namespace CommonObjects
{
    public static class CommonUtils
    {
        public static T ToCurrencyType<T>(this string value) where T : Enum
        {
            // Matches member names case-sensitively and throws ArgumentException for an unknown
            // name; any enum type works, not only CurrencyType.
            return (T)Enum.Parse(typeof(T), value);
        }

        public static bool IsDigitsOnly(this string str)
        {
            foreach (char c in str)
            {
                // Only ASCII '0' to '9' pass, so signs, decimal points and other Unicode digits
                // fail; an empty string returns true.
                if (c < '0' || c > '9')
                    return false;
            }

            return true;
        }

        public static bool IsTextIsExpression(string text)
        {
            // "[A]+[B]" passes; "[A]" fails for lack of an operator, and "[A]+[B" fails on unequal
            // bracket counts.
            return text.Contains("[") && text.Contains("]")
                && text.Count(t => t == '[') == text.Count(t => t == ']')
                && (text.Contains("/") || text.Contains("+") || text.Contains("*") || text.Contains("-"));
        }

        /// <summary>
        /// Builds unique list of parameters for expressions like [Parameter1] + [Parameter2] / 10.0
        /// </summary> 
        public static List<string> GetExpressionParameters(string expression)
        {
            return GetExpressionParameters(new Expression(expression));
        }

        public static List<string> GetExpressionParameters(Expression expression)
        {
            List<string> parameters = new List<string>();

            if (expression != null)
            {
                expression.EvaluateFunction += delegate (string name, FunctionArgs args)
                {
                    // Evaluating the arguments makes NCalc raise EvaluateParameter for parameters
                    // nested inside function calls.
                    args.EvaluateParameters();
                    args.Result = 1;
                };


                expression.EvaluateParameter += delegate (string name, ParameterArgs args)
                {
                    // ParameterArgs: name of parameter, vriable args to set the value
                    if (!parameters.Contains(name))
                        parameters.Add(name);

                    // Returning 1 keeps arithmetic such as "[A] / [B]" from dividing by zero; "[A]
                    // + [B] / [A]" yields ["A", "B"].
                    args.Result = 1;
                };

                try
                {
                    // Any failure is ignored, so the list holds whatever names were collected
                    // before evaluation stopped.
                    expression.Evaluate();
                }
                catch
                {
                    //NOOP
                }
            }
            return parameters;
        }
    }
}
