/*
 * Joins an argument array into one command-line string, quoting and escaping each argument so that
 * the standard argv parsing rules split it back into the same array.
 */
using System.Linq;
using System.Text;

namespace Amazon.Fuel.Common.Utilities
{
    public static class CLIUtilities
    {
        /// <summary>
        /// Create a command line string that will reproduce the given args array in argv[].
        /// </summary>
        /// <param name="argv">A list of command-line args to pass</param>
        /// <returns>A quoted command-line string that can be passed to the target process</returns>
        public static string ArgsToCmdline(string[] argv)
        {
            StringBuilder commandLine = new StringBuilder();

            bool needsQuoting = false;
            foreach (string arg in argv)
            {
                if (commandLine.Length > 0)
                    commandLine.Append(' ');

                // An empty argument must be quoted, or it would vanish between the separating
                // spaces.
                needsQuoting = arg.Contains(' ') || arg.Contains('\t') || arg.Length == 0;
                if (needsQuoting)
                {
                    commandLine.Append('"');
                }

                // Runs of backslashes are held back here, because their meaning depends on what
                // follows them: they are literal unless they come before a quote.
                var c = new StringBuilder();
                foreach (var ch in arg)
                {
                    if (ch == '\\')
                    {
                        c.Append(ch);
                    }
                    else if (ch == '"')
                    {
                        // Backslashes before a literal quote are doubled, and the quote is then
                        // escaped. For example, a\"b is written as a\\\"b, and say "hi" is written
                        // as say \"hi\".
                        commandLine.Append(string.Join("", Enumerable.Repeat("\\", c.Length * 2)));
                        c.Clear();
                        commandLine.Append(@"\" + @"""");
                    }
                    else
                    {
                        // Any other character makes the held backslashes literal, so they are
                        // written unchanged.
                        if (c.Length > 0)
                        {
                            commandLine.Append(c);
                            c.Clear();
                        }
                        commandLine.Append(ch);
                    }
                }

                // Trailing backslashes are written once here.
                if (c.Length > 0)
                {
                    commandLine.Append(c);
                }

                if (needsQuoting)
                {
                    // Trailing backslashes are written a second time before the closing quote, so
                    // they cannot escape it. For example, a b\ becomes "a b\\".
                    commandLine.Append(c);
                    commandLine.Append('"');
                }
            }
            return commandLine.ToString();
        }
    }
}
