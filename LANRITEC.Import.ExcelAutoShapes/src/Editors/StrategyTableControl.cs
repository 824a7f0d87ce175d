/*
 * Editable grid that maps AutoShape type names, shown read-only in the first column, to BPMN
 * element type names picked from a combo box in the second. Any cell change marks the owning
 * StrategyEditor dirty. ToLookups resolves the chosen names to Type objects keyed by each row's
 * Pair key. ToCSV exports the grid as comma-separated text with a header line.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using XPTable;
using XPTable.Models;
using System.Text;
using LANRITEC.Import.ExcelAutoShapes.Conversion;

namespace LANRITEC.Import.ExcelAutoShapes.Editors
{
	/// <summary>
	/// Summary description for StrategyTableControl.
	/// </summary>
	public class StrategyTableControl : System.Windows.Forms.UserControl
	{
		TextColumn textColumn1;
		
		ComboBoxColumn comboBoxColumn1;
		
		private StrategyEditor editor;
		private Table table1;
		TableModel tableModel1;
		ColumnModel columnModel1;
		
		private System.ComponentModel.Container components = null;

		public StrategyTableControl()
		{
			InitializeComponent();
			InitCombos();
		}
		public StrategyTableControl(StrategyEditor editor) 
		{
			InitializeComponent();
			this.editor = editor;
			this.InitCombos();
		}
		/// <summary>
		/// The combo offers fully qualified type names split on '|', giving seven entries. Using
		/// these names lets ToLookups resolve the text by reflection.
		/// </summary>
		private void InitCombos() 
		{  			
			char[] split = {'|'};
			String targets = "" +
				"LANRITEC.Import.ExcelAutoShapes.Conversion.NullShape" +
				"|LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process.BPD_Task" +
				"|LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document.BPD_Artifact" +
				"|LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Gateway.BPD_XOR" +
				"|LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Event.BPD_Event" +
				"|LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Connection.BPD_SequenceFlow" +
				"|LANRITEC.Import.ExcelAutoShapes.Conversion.RiskShape";  
			this.textColumn1.Editable = false;		        
			this.textColumn1.Sortable = false;		
			this.comboBoxColumn1.Sortable = false;
			this.comboBoxColumn1.Editable = true;       
	        this.comboBoxColumn1.Sortable = false;

			XPTable.Editors.ComboBoxCellEditor cbCellEditor = new XPTable.Editors.ComboBoxCellEditor();	            	        
			this.comboBoxColumn1.Editor = cbCellEditor;			    
			cbCellEditor.Items.AddRange(targets.Split(split));
		}
		public XPTable.Models.Table Table 
		{
			get 
			{
				return this.table1;
			}
		}
		/// <summary>
		/// Picks the first assembly whose full name contains the process model namespace; if none
		/// is found, h is left unchanged. Each row's second cell is resolved in that assembly
		/// first, then by Type.GetType, which finds the NullShape and RiskShape types of this
		/// plugin. Rows whose text resolves to no type leave h's existing entry untouched.
		/// </summary>
		public void ToLookups(Hashtable h) 
		{
			System.Reflection.Assembly asm = null;
			foreach (System.Reflection.Assembly a in Core.Resources.ProcessModel.ProcessModelPlugin.Plugin.Assemblies) 
			{
				if (a.FullName.IndexOf("LANRITEC.Core.Resources.ProcessModel") >= 0) 
				{
					asm = a;
					break;
				}
			}
			if (asm == null) return;
			for (int i = 0; i < tableModel1.Rows.Count; i++) 
			{
				Pair p = tableModel1.Rows[i].Tag as Pair;
				object o = asm.GetType(tableModel1.Rows[i].Cells[1].Text);
				if (o == null) o = Type.GetType(tableModel1.Rows[i].Cells[1].Text);
				if (o != null) h[p.key] = o;
			}
		}
		/// <summary>
		/// With no rows the result is empty, not even a header. A value containing a comma is
		/// wrapped in double quotes, so a,b is written as "a,b". A null cell adds nothing between
		/// its commas.
		/// </summary>
		public string ToCSV() 
		{
			StringBuilder sb = new StringBuilder();
			if (this.tableModel1.Rows.Count == 0) return "";
			for (int i = 0; i < this.columnModel1.Columns.Count; i++) 
			{
				sb.Append(this.columnModel1.Columns[i].Text);
				if (i < this.columnModel1.Columns.Count - 1) sb.Append(",");
			}
			sb.Append(System.Environment.NewLine);
			for (int i = 0; i < this.tableModel1.Rows.Count; i++) 
			{
				int colcount = tableModel1.Rows[i].Cells.Count;
				for (int j = 0; j < colcount; j++) 
				{
					String rowvalue = tableModel1.Rows[i].Cells[j].Text;
					if (rowvalue != null && rowvalue.IndexOf(",") >= 0) 
					{
						sb.Append('"');
						sb.Append(rowvalue);
						sb.Append('"');
					} else sb.Append(rowvalue);
					if (j < colcount - 1) sb.Append(",");
				}
				sb.Append(System.Environment.NewLine);
			}	
			return sb.ToString();				
		}

 

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.table1 = new XPTable.Models.Table();
			this.columnModel1 = new XPTable.Models.ColumnModel();
			this.textColumn1 = new XPTable.Models.TextColumn();
			this.comboBoxColumn1 = new XPTable.Models.ComboBoxColumn();
			this.tableModel1 = new XPTable.Models.TableModel();
			((System.ComponentModel.ISupportInitialize)(this.table1)).BeginInit();
			this.SuspendLayout();
			// 
			// table1
			// 
			this.table1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.table1.ColumnModel = this.columnModel1;
			this.table1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.table1.GridColor = System.Drawing.Color.Silver;
			this.table1.GridLines = XPTable.Models.GridLines.Both;
			this.table1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.table1.Location = new System.Drawing.Point(0, 0);
			this.table1.Name = "table1";
			this.table1.Size = new System.Drawing.Size(320, 256);
			this.table1.TabIndex = 0;
			this.table1.TableModel = this.tableModel1;
			this.table1.Text = "table1";
			this.table1.CellPropertyChanged += new XPTable.Events.CellEventHandler(this.table1_CellPropertyChanged);
			// 
			// columnModel1
			// 
			this.columnModel1.Columns.AddRange(new XPTable.Models.Column[] {
                                                                               this.textColumn1,
                                                                               this.comboBoxColumn1});
			// 
			// textColumn1
			// 
			this.textColumn1.Text = "Microsoft.Office.Core.msoAutoShapeType";
			this.textColumn1.Width = 300;
			// 
			// comboBoxColumn1
			// 
			this.comboBoxColumn1.Text = "BPMN equivalent";
			this.comboBoxColumn1.Width = 460;
			// 
			// StrategyTableControl
			//             
			this.Controls.Add(this.table1);
			this.Name = "StrategyTableControl";
			this.Size = new System.Drawing.Size(320, 256);
			((System.ComponentModel.ISupportInitialize)(this.table1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Any edited cell property marks the strategy editor dirty so its changes can be saved.
		/// </summary>
		private void table1_CellPropertyChanged(object sender, XPTable.Events.CellEventArgs e)
		{
			this.editor.IsDirty = true;
		}
	}
}
