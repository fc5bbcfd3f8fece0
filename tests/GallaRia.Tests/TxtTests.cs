/*
 * Checks the Txt template against a four-column Order table: one test renders it and looks for
 * text boxes, the default project name and per-column assignments, and one calls the
 * stored-procedure and column-list helpers directly.
 */
using System.IO;
using SchemaExplorer;
using Xunit;
using _CodeSmith;

namespace GallaRia.Tests
{
    public class TxtTests
    {
        /// <summary>
        /// Every column name starts with the table name, so the expected strings show the renaming:
        /// OrderID stays, OrderName becomes Name, OrderTypeCode becomes OrderType, OrderDescription
        /// becomes Description.
        /// </summary>
        private static TableSchema OrderTable()
        {
            TableSchema table = new TableSchema("Order");
            table.AddColumn("OrderID", "int", 4);
            table.AddColumn("OrderName", "nvarchar", 50);
            table.AddColumn("OrderTypeCode", "char", 2);
            table.AddColumn("OrderDescription", "nvarchar", 200);
            return table;
        }

        [Fact]
        public void RenderWritesATextBoxAndAnAssignmentPerColumn()
        {
            Txt_cst template = new Txt_cst();
            template.SourceTable = OrderTable();
            StringWriter writer = new StringWriter();
            // Fixes the line ending so the multi-line assertion below holds on any platform, since
            // StringWriter otherwise writes Environment.NewLine.
            writer.NewLine = "\n";
            template.Render(writer);
            string output = writer.ToString();

            // ProjectName is never set in this test, so GallaRia has to come from the template
            // itself.
            Assert.Equal("GallaRia", template.ProjectName);
            foreach (string name in new string[] { "OrderID", "OrderName", "OrderTypeCode", "OrderDescription" })
            {
                Assert.Contains("<asp:TextBox ID=\"Txt" + name + "\" runat=\"server\"", output);
            }
            Assert.Contains("------------------------------------------------\n"
                + "\tOrderData.OrderID = TxtOrderID.Text.Trim();\n"
                + "\tOrderData.Name = TxtOrderName.Text.Trim();\n"
                + "\tOrderData.OrderType = TxtOrderTypeCode.Text.Trim();\n"
                + "\tOrderData.Description = TxtOrderDescription.Text.Trim();\n", output);
        }

        [Fact]
        public void StoredProcedureFragmentsListEveryColumn()
        {
            Txt_cst template = new Txt_cst();
            TableSchema table = OrderTable();

            // The helpers take the table as an argument, so neither SourceTable nor Render is
            // needed; each parameter is tab, @name, native type and size in parentheses, joined by
            // a comma and newline with no trailing separator.
            Assert.Equal("\t@OrderID int(4),\n\t@Name nvarchar(50),\n\t@OrderType char(2),\n\t@Description nvarchar(200)",
                template.GetStoreProcedureParametersDefine(table));
            Assert.Equal("@OrderID,@Name,@OrderType,@Description", template.GetStoreProcedureParameters(table));
            Assert.Equal("A.OrderID,A.Name,A.OrderType,A.Description", template.GetColumnNames(table));
        }
    }
}
