using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace OblaLio
{
	public class ArithmeticExpressionString
	{
		public static bool Evaluate(string expression, out double result)
		{
			char[] tokens = expression.ToCharArray();

			// Stack for numbers: 'values'
			Stack<double> values = new Stack<double>();

			// Stack for Operators: 'ops'
			Stack<char> ops = new Stack<char>();
			for (int i = 0; i < tokens.Length; i++)
			{
				// Current token is a whitespace, skip it
				if (tokens[i] == ' ')
					continue;

				// Current token is a number, push it to stack for numbers
				if (tokens[i] >= '0' && tokens[i] <= '9')
				{
					StringBuilder sbuf = new StringBuilder();
					// There may be more than one digits in number
					while (i < tokens.Length && (tokens[i] >= '0' && tokens[i] <= '9' || tokens[i] == '.'))
						sbuf.Append(tokens[i++]);
					values.Push(Double.Parse(sbuf.ToString(), CultureInfo.InvariantCulture));

					// right now the i points to the character next to the digit, since the for loop also increases the i, we would skip one
					//  token position; we need to decrease the value of i by 1 to correct the offset.
					i--;
				}

				// Current token is an opening brace, push it to 'ops'
				else if (tokens[i] == '(')
					ops.Push(tokens[i]);

				// Closing brace encountered, solve entire brace
				else if (tokens[i] == ')')
				{
					while (ops.Count > 0 && ops.Peek() != '(' && values.Count >= 2)
						values.Push(applyOp(ops.Pop(), values.Pop(), values.Pop()));
					if (ops.Count == 0 || ops.Peek() != '(')
					{
						result = 0;
						return false;
					}
					ops.Pop();
				}

				// Current token is an operator.
				else if (tokens[i] == '+' || tokens[i] == '-' ||
					tokens[i] == '*' || tokens[i] == '/')
				{
					// While top of 'ops' has same or greater precedence to current
					// token, which is an operator. Apply operator on top of 'ops'
					// to top two elements in values stack
					while (ops.Count > 0 && hasPrecedence(tokens[i], ops.Peek()))
					{
						if (values.Count < 2)
						{
							result = 0;
							return false;
						}
						values.Push(applyOp(ops.Pop(), values.Pop(), values.Pop()));
					}

					// Push current token to 'ops'.
					ops.Push(tokens[i]);
				}
				else
				{
					result = 0;
					return false;
				}
			}

			// Entire expression has been parsed at this point, apply remaining
			// ops to remaining values
			while (ops.Count > 0)
			{
				if (values.Count < 2)
				{
					result = 0;
					return false;
				}
				values.Push(applyOp(ops.Pop(), values.Pop(), values.Pop()));
			}

			if (values.Count == 0)
			{
				result = 0;
				return false;
			}

			// Top of 'values' contains result, return it
			result = values.Pop();
			return true;
		}

		// Returns true if 'op2' has higher or same precedence as 'op1',
		// otherwise returns false.
		public static bool hasPrecedence(char op1, char op2)
		{
			if (op2 == '(' || op2 == ')')
				return false;
			if ((op1 == '*' || op1 == '/') && (op2 == '+' || op2 == '-'))
				return false;
			else
				return true;
		}

		// A utility method to apply an operator 'op' on operands 'a' 
		// and 'b'. Return the result.
		public static double applyOp(char op, double b, double a)
		{
			switch (op)
			{
				case '+':
					return a + b;
				case '-':
					return a - b;
				case '*':
					return a * b;
				case '/':
					if (b == 0)
						throw new System.NotSupportedException("Cannot divide by zero");
					return a / b;
			}

			return 0;
		}
	}
}
