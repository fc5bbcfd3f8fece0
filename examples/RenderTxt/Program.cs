// Does the CodeSmith host's part: builds the table given on the command line, creates Txt.cst and renders it.
using System;
using SchemaExplorer;
using _CodeSmith;

namespace RenderTxt
{
    public class Program
    {
        public static int Main(string[] args)
        {
            // Column arguments are optional; only the table name is required.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: RenderTxt TABLE [NAME:NATIVETYPE:SIZE ...]");
                return 1;
            }
            TableSchema table = new TableSchema(args[0]);
            for (int i = 1; i < args.Length; i++)
            {
                // Fewer than three parts, or a non-integer SIZE, throws.
                string[] parts = args[i].Split(':');
                table.AddColumn(parts[0], parts[1], int.Parse(parts[2]));
            }
            Txt_cst template = new Txt_cst();
            template.SourceTable = table;
            template.Render(Console.Out);
            return 0;
        }
    }
}
