/*
 * Renders a text block for the table chosen in SourceTable: an HTML table with one row and one
 * server-side TextBox per column, a dashed separator, then one assignment per column that copies
 * the box's trimmed text into a member of an object named after the table plus "Data".
 * CreateChildControls registers __RenderMethod1 as the render delegate, and every column name on
 * the assignment side passes through GetPropertyName. The helper methods join the mapped column
 * names into stored-procedure parameter declarations, parameter lists and "A."-prefixed column
 * lists. ProjectName gets its default in SetPropertyDefaults.
 */
using System;
using System.IO;
using SchemaExplorer;
using CodeSmith.Engine;
using System.ComponentModel;


namespace _CodeSmith
{
	/// <summary>
	/// Summary description for Txt.
	/// </summary>
	public class Txt_cst : CodeSmith.Engine.CodeTemplate
	{
        /// <summary>
        /// Emits one line per column, such as "\t@Id int(4),\n" for column Id of native type int
        /// and size 4, then cuts the last two characters to drop the final ",\n". A table with no
        /// columns leaves s empty, so Substring gets a negative length and throws.
        /// </summary>
        public string GetStoreProcedureParametersDefine(TableSchema table)
        {
            string s = "";
            foreach (ColumnSchema column in table.Columns)
            {
                s += "\t@" + GetPropertyName(column) +" " + column.NativeType + "(" + GetColumnLength(column) + "),\n";
            }
            return s.Substring(0, s.Length - 2);
        }


        public string GetStoreProcedureParameters(TableSchema table)
        {
            string s = "";
            foreach (ColumnSchema column in table.Columns)
            {
                s += "@" + GetPropertyName(column) + ",";
            }
            return s.Substring(0, s.Length - 1);
        }

        public string GetColumnLength(ColumnSchema column)
        {
            return column.Size.ToString();
        }

        /// <summary>
        /// Prefixes each mapped name with the alias "A." so the list can be placed in a query that
        /// aliases the table as A.
        /// </summary>
        public string GetColumnNames(TableSchema table)
        {
            string s = "";
            foreach (ColumnSchema column in table.Columns)
            {
                s += "A." + GetPropertyName(column) + ",";
            }
            return s.Substring(0, s.Length - 1);
        }
        /// <summary>
        /// For table Product, column ProductName maps to "Name" and ProductDescription maps to
        /// "Description". Otherwise a name ending in TypeCode loses its last four characters, so
        /// StatusTypeCode becomes StatusType. Any other name is returned unchanged.
        /// </summary>
        public string GetPropertyName(ColumnSchema column)
        {
            string name = column.Name;
            if (name == column.Table.Name + "Name")
            {
                return "Name";
            }
            else if (name == column.Table.Name + "Description")
            {
                return "Description";
            }
            else if (name.EndsWith("TypeCode"))
            {
                name = name.Substring(0, name.Length - 4);
            }
            return name;
        }
        private TableSchema _sourceTable;
        [Optional, Category("Tables"), Description("This is a Table.")]
		public TableSchema SourceTable
		{
			get { return _sourceTable; }
			set 
			{
					_sourceTable = value;
			// Raises the change notification after the field is stored, so listeners read the new
			// value.
			base.OnPropertyChanged("SourceTable");
			}
        }
        private string _projectName;
        [Category("Strings"), Description("This is Project Name")]
        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                _projectName = value;
                base.OnPropertyChanged("ProjectName");
            }
        }
		[Browsable(false)]
		public override ICodeTemplateInfo CodeTemplateInfo
		{
			get
			{
				// Builds a fresh info object on every read rather than caching one.
				return new RuntimeCodeTemplateInfo();
			}
		}

		#region Runtime CodeTemplateInfo

		public class RuntimeCodeTemplateInfo : ICodeTemplateInfo
		{
			internal RuntimeCodeTemplateInfo(){}

			public DateTime DateCreated 
			{ 
				get { return new DateTime(634785432849062500L); } 
			}

			public DateTime DateModified 
			{ 
				get { return new DateTime(634386441902343750L); } 
			}

			public string Description 
			{ 
				get { return "Template description here."; } 
			}
				
			public string DirectoryName 
			{ 
				get { return @"E:\develop\PortIO\codesmith模版\"; } 
			}
				
			public string FileName 
			{ 
				get { return @"Txt.cst"; } 
			}
				
			public string FullPath 
			{ 
				get { return @"E:\develop\PortIO\codesmith模版\Txt.cst"; } 
			}
				
			public string CodeBehind 
			{ 
				get { return @""; } 
			}
				
			public string Language 
			{ 
				get { return "C#"; } 
			}
				
			public string TargetLanguage 
			{ 
				get { return @"Text"; } 
			}
				
			public string TemplateEncoding 
			{ 
				get { return "UTF-8"; } 
			}
				
			public CodeTemplateOutputType OutputType 
			{ 
				get { return CodeTemplateOutputType.None; } 
			}
				
			public string CodeSmithVersion 
			{ 
				get { return "4.1.3.3349"; } 
			}

			public string GetContent()
			{
				return string.Empty;
			}

			public void Refresh()
			{
			}
			public override int GetHashCode() { return 1423338904; }
		}

		#endregion

		/// <summary>
		/// Without this delegate control, __RenderMethod1 is never called and the template renders
		/// nothing.
		/// </summary>
		protected override void CreateChildControls() {
			DelegateControl __ctrl = new DelegateControl();
			__ctrl.RenderMethod = new RenderMethod(__RenderMethod1);
			Controls.Add(__ctrl);
		}
		#region User Code


		protected override void SetPropertyDefaults()
		{
			// Parses the default "GallaRia" into ProjectName through reflection on the property
			// name, so renaming the property breaks this lookup.
			this.ParseDefaultValue(this.GetType().GetProperty("ProjectName"), @"GallaRia");
		}



		private void __RenderMethod1(TextWriter writer,Control control)
		{
			writer.WriteLine();
			writer.WriteLine(@"///");
			writer.WriteLine(@"//作者：王明");
			// The header date is taken at render time, in the long date format of the current
			// culture.
			writer.Write(@"//日期："); 	writer.Write(DateTime.Now.ToLongDateString());	writer.WriteLine();
			writer.WriteLine(@"///");
			writer.WriteLine();
			writer.WriteLine(@"<table cellpadding=""0"" cellspacing=""0"" border=""0"" width=""100%"">");
			foreach(ColumnSchema column in SourceTable.Columns)
			{
			writer.WriteLine(@"	<tr>");
			writer.WriteLine(@"		<td width=""170px"" width=""30"" align=""right"">");
			writer.WriteLine(@"            ");
			writer.WriteLine(@"        </td>");
			writer.WriteLine(@"		<td>");
			// The TextBox ID uses the raw column name, while the assignments below use the mapped
			// property name.
			writer.Write(@"		    <asp:TextBox ID=""Txt");	writer.Write(column.Name);	writer.WriteLine(@""" runat=""server"" Columns=""80"" MaxLength=""255""></asp:TextBox>");
			writer.WriteLine(@"		</td>");
			writer.WriteLine(@"	</tr>");
			}
			writer.WriteLine(@"</table>");
			writer.WriteLine(@"------------------------------------------------");
			foreach(ColumnSchema column in SourceTable.Columns)
			{
			// For table Product and column ProductName, this writes "\tProductData.Name =
			// TxtProductName.Text.Trim();".
			writer.Write(@"	");	writer.Write(SourceTable.Name);	writer.Write(@"Data.");	writer.Write(GetPropertyName(column));	writer.Write(@" = Txt");	writer.Write(column.Name);	writer.WriteLine(@".Text.Trim();");
			}
			writer.WriteLine();
		}
		#endregion

		/// <summary>
		/// Returns a constant, so every instance of this template hashes the same.
		/// </summary>
		public override int GetHashCode()
		{
			return 1423338904;
		}
    }
}
