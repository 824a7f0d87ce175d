/*
 * A user control that hosts one docked XPTable grid, with its column model and table model wired
 * up in InitializeComponent, and that can turn the grid's contents into comma-separated text. The
 * TableEditor passed to the second constructor is only stored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANRITEC.GUI.Editors;
using LANRITEC.Core.Resources.ProcessModel;
using XPTable.Models;

namespace LANRITEC.Lua.DOM.Tables
{
	public class TableControl : System.Windows.Forms.UserControl
	{
		private XPTable.Models.Table table1;
		private XPTable.Models.TableModel tableModel1;
		private XPTable.Models.ColumnModel columnModel1;
		private TableEditor editor;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TableControl()
		{
			InitializeComponent();
		}

		public XPTable.Models.Table Table => table1;

        public TableControl(TableEditor editor) 
		{
			InitializeComponent();
			this.editor = editor;
		}

		/// <summary>
		/// Builds a header line of column texts and then one line per row, and every line ends with
		/// Environment.NewLine. With no rows the result is an empty string, even when columns
		/// exist.
		/// </summary>
		public string ToCSV()
		{
			string value;
			int i;
			int j;
			int colCount;
			string txt;

			System.Text.StringBuilder builder = null;
			builder = new System.Text.StringBuilder();
			if (tableModel1.Rows.Count==0) return "";


			for(i=0; i<this.columnModel1.Columns.Count; i++)
			{
				builder.Append( columnModel1.Columns[i].Text );				
				if (i<this.columnModel1.Columns.Count-1) builder.Append(",");
			}

			builder.Append(Environment.NewLine);

			for(i=0; i<this.tableModel1.Rows.Count; i++)
			{
				// The cell count is read for each row, so a row with fewer cells than there are
				// columns gives a shorter line.
				colCount = this.tableModel1.Rows[i].Cells.Count;
				for(j=0; j<colCount; j++)
				{
					txt = this.tableModel1.Rows[i].Cells[j].Text;
					// A cell text such as a,b is written as "a,b" in quotes. Null text fails this
					// check, appends nothing and leaves the field empty.
					if (txt != null && txt.IndexOf(",")>=0)
					{
						builder.Append( '\"' );	
						builder.Append(txt);		
						builder.Append( '\"' );	
					}
					else builder.Append(txt);
					if (j<colCount-1) builder.Append(",");
				}
				builder.Append( Environment.NewLine );	
			}
			value = builder.ToString();

		    return value;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.table1 = new XPTable.Models.Table();
			this.columnModel1 = new XPTable.Models.ColumnModel();
			this.tableModel1 = new XPTable.Models.TableModel();
			((System.ComponentModel.ISupportInitialize)(this.table1)).BeginInit();
			this.SuspendLayout();
			// 
			// table1
			// 
			this.table1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.table1.ColumnModel = this.columnModel1;
			this.table1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.table1.GridColor = System.Drawing.Color.LightSteelBlue;
			this.table1.GridLines = XPTable.Models.GridLines.Both;
			this.table1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.table1.Location = new System.Drawing.Point(0, 0);
			this.table1.Name = "table1";
			this.table1.Size = new System.Drawing.Size(320, 256);
			this.table1.TabIndex = 0;
			this.table1.TableModel = this.tableModel1;
			this.table1.Text = "table1";
			// 
			// TableControl
			// 
			this.Controls.Add(this.table1);
			this.Name = "TableControl";
			this.Size = new System.Drawing.Size(320, 256);
			((System.ComponentModel.ISupportInitialize)(this.table1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
