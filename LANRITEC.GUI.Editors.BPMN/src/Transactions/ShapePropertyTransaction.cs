using System;
using System.ComponentModel;

using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.Util;


namespace LANRITEC.GUI.Editors.BPMN.Transactions {
	
	/// <summary>
	/// This generic command changes a property of the model and updates the shape adapters referring
	/// to it.
	/// </summary>
	public class ShapePropertyTransaction : ShapeTransactionBase {
		
		/// <summary>
		/// The property to get and set.
		/// </summary>
		private PropertyDescriptor propertyDescriptor = null;
		
		/// <summary>
		/// The name of the property to set.
		/// </summary>
		protected String propertyName = null;
		
		/// <summary>
		/// The new value to set.
		/// </summary>
		protected object newValue = null;
		
		/// <summary>
		/// The old values of the property before executing the command.
		/// </summary>
		protected object[] oldValues = null;
		
		
		/// <summary>
		/// Creates an instance of the ShapePropertyTransaction class.
		/// </summary>
		public ShapePropertyTransaction(String commandName, IDeDa targetObject, DiagramEditor editor, String propertyName,
		                                object newValue)
			: this(commandName, new IDeDa[] {targetObject}, editor, propertyName, newValue) {
		}
		
		/// <summary>
		/// Creates an instance of the ShapePropertyTransaction class.
		/// </summary>
		public ShapePropertyTransaction(String commandName, IDeDa[] targetObjects, DiagramEditor editor, String propertyName,
		                                object newValue)
			: base(commandName, targetObjects, editor) {
			this.MakesEditorDirty = true;
			this.propertyName = propertyName;
			this.newValue = newValue;
			// The property is resolved on the IDeDa interface type, so propertyName must be a
			// property declared there.
			propertyDescriptor = TypeDescriptor.GetProperties(typeof(IDeDa)).Find(propertyName, false);
			Assert.IsNotNull(propertyDescriptor);
			// Old values are captured in the constructor, so they reflect the state when the
			// command was built, not when it is first executed.
			oldValues = new object[targetObjects.Length];
			for (int i = 0, n = targetObjects.Length; i < n; i++) {
				oldValues[i] = propertyDescriptor.GetValue(targetObjects[i]);
			}
		}
		
		
		/// <summary>
		/// Executes the command.
		/// </summary>
		public override bool Execute() {
			for (int i = 0, n = targetObjects.Length; i < n; i++) {
				propertyDescriptor.SetValue(targetObjects[i], newValue);
				// Each shape is redrawn after its model property changes.
				targetObjects[i].UpdateShape();
			}
			return base.Execute();
		}
		
		
		/// <summary>
		/// Unexecutes the command.
		/// </summary>
		public override bool Unexecute() {
			for (int i = 0, n = targetObjects.Length; i < n; i++) {
				// Restores each target's own previous value by index, since the targets may have
				// held different values.
				propertyDescriptor.SetValue(targetObjects[i], oldValues[i]);
				targetObjects[i].UpdateShape();
			}
			return base.Unexecute();
		}
	}
}
