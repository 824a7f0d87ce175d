/*
 * Decides whether an action is enabled, or visible, for a selection, from a configuration element.
 * Parsing reads a count rule and either an enablement expression or a list of selection classes.
 * Queries check the selection size first; only if it passes do they consult the expression, which
 * then decides alone, or the class list. With neither expression nor classes, a passing count is
 * enough.
 */
using System;
using System.Collections;
using LANRITEC.Core.Runtime;
using LANRITEC.Core.Runtime.Registry;
using LANRITEC.GUI.Viewers;

namespace LANRITEC.GUI.Actions {
	public sealed class SelectionEnabler{
		/// <summary>
		/// Built from the first enablement or visibility child; when set, the class list is
		/// ignored.
		/// </summary>
		private ActionExpression enablementExpression;
		/// <summary>
		/// Full type names from selection children; empty means any element type is accepted.
		/// </summary>
		private ArrayList classes= new ArrayList();
		/// <summary>
		/// Stays unknown when the count attribute cannot be parsed, which makes every query return
		/// false.
		/// </summary>
		private SelectionMode mode=SelectionMode.unknown;
		private bool forVisibility = false;

		/* Key for selection-based enablement: name of the element class */
		private const string attName="name";
		private const string attClass="class";

		public SelectionEnabler(IConfigurationElement configElement) {
			if (configElement == null) {
				throw new ArgumentNullException("configElement");
			}
			ParseClasses(configElement);
		}

		public SelectionEnabler(IConfigurationElement configElement,bool forVisibility) {			
			// Assigned before ParseClasses, which reads this flag to choose between the enablement
			// and visibility names.
			this.forVisibility = forVisibility;
			if (configElement == null) {
				throw new ArgumentNullException("configElement");
			}
			ParseClasses(configElement);
		}

		public bool IsEnabledForSelection(ISelection selection) {
            if (mode == SelectionMode.unknown)
                return false;
            // A null selection is treated as the empty selection, so it counts as zero elements.
            if (selection == null) selection = StructuredSelection.Empty;

			if (selection is IStructuredSelection)
				return IsEnabledFor((selection as IStructuredSelection));
			else
				return IsEnabledFor(selection);
		}

		/// <summary>
		/// Named modes are negative and numeric ones positive, so the last branch applies only to
		/// an exact count: enablesFor="2" gives mode 2, accepting a count of 2 and rejecting 3.
		/// </summary>
		private bool VerifySelectionCount(int count) {
			if (count > 0 && mode==SelectionMode.none)
				return false;
			else if (count==0 && mode==SelectionMode.oneOrMore)
				return false;
			else if (count>1 && mode==SelectionMode.oneOrNone)
				return false;
			else if (count<2 && mode==SelectionMode.multiple)
				return false;
			else if ((int)mode>0 && count != (int)mode)
				return false;
			return true;
		}

		private bool IsEnabledFor(ISelection selection) {
			object element=selection;
			// A plain selection counts as one element unless empty, and the selection object
			// itself is type-checked.
			int count = selection.IsEmpty ? 0 : 1;
			if (!VerifySelectionCount(count))
				return false;
			if(enablementExpression != null) {
				return enablementExpression.IsEnabledFor(element);
			}
						
			if (classes.Count == 0)
				return true;
			
			return VerifyElement(element);
		}

		private bool IsEnabledFor(ISelection selection, int count) {
			if (!VerifySelectionCount(count))
				return false;
			if(enablementExpression != null) {
				return enablementExpression.IsEnabledFor(selection);
			}
						
			if (classes.Count == 0)
				return true;
			
			for(int i=0;i<classes.Count;i++) {
				SelectionClass selectionClass=(SelectionClass)classes[i];
				if (VerifyClass(selection, selectionClass.className))
					return true;
			}
			return false;
		}

		private bool IsEnabledFor(IStructuredSelection selection) {
			int count = selection.Count;
			if (!VerifySelectionCount(count))
				return false;
			if(enablementExpression != null) {
				return enablementExpression.IsEnabledFor(selection);
			}						
			if (classes.Count == 0)
				return true;

			// Every element must match some configured class; one mismatch rejects the whole
			// selection.
			System.Collections.IEnumerator enu= selection.Enumerator;
			while(enu.MoveNext()){
				object x = enu.Current;
				if(!VerifyElement(x))
					return false;
			}
			
			return true;
		}
        
		private void ParseClasses(IConfigurationElement config) {
			// A missing attribute defaults to "*", any number of elements.
			string attValue= config.GetAttribute( ! forVisibility ? "enablesFor" : "visibleFor" );
			
			if (attValue == null)
				attValue="*";
			
			if (attValue.Equals("*")) mode=SelectionMode.anyNumber;
			else if (attValue.Equals("?")) mode=SelectionMode.oneOrNone;
			else if (attValue.Equals("!")) mode=SelectionMode.none;
			else if (attValue.Equals("+")) mode=SelectionMode.oneOrMore;	
			else if (attValue.Equals("multiple") || attValue.Equals("2+")) mode=SelectionMode.multiple;
			else {
				// Any other text is read as an exact count; text that does not parse, or "0",
				// leaves the mode unknown.
				try {
					mode=(SelectionMode)int.Parse(attValue);
				}
				catch(Exception) {
					mode=SelectionMode.unknown;
				}
			}

			IConfigurationElement[] children = config.GetChildren( !forVisibility ? "enablement" : "visibility");
			if(children.Length > 0) {
				// Only the first enablement or visibility child is used, and it takes precedence
				// over selection children.
				enablementExpression = new ActionExpression(children[0]);
			} else {
				children=config.GetChildren("selection");
				if (children.Length>0) {
					classes=new ArrayList();
					for(int i=0;i<children.Length;i++) {
						IConfigurationElement element=children[i];
						string className=element.GetAttribute(attClass);
						string name=element.GetAttribute(attName);
						SelectionClass selectionClass=new SelectionClass();
						selectionClass.className=className;
						classes.Add(selectionClass);
					}
				}
			}
		}		
		
		/**
		 * Verify if an element is what was specified.
		 */
		private bool VerifyClass(object element,string className) {
			// Walks from the element's runtime type up through its base types, comparing each
			// type's full name and those of its interfaces with className.
			Type type = element.GetType();			
			Type current = type;
			
			bool isMatch=false;
			
			while (current != null) {				
				if (current.FullName.Equals(className)) {
					isMatch=true;
					break;
				}					
				// The body runs a single time; isMatch carries an interface match out to the outer
				// loop.
				while(true) {
					Type[] interfaces = current.GetInterfaces();
					for (int i = 0; i < interfaces.Length; i++) {							
						if (interfaces[i].FullName.Equals(className)) {
							isMatch=true;
							break;
						}				
					}
					if (isMatch)
						break;
					isMatch = false;
					break;					
				}			
				if (isMatch)
					break;		
				current = current.BaseType;				
			}
			return isMatch;
		}
		private bool VerifyElement(object element) {
			if (classes.Count == 0)
				return true;

			// See if class of the given element matches one of our classes.		
			for(int i=0;i<classes.Count;i++) {
				SelectionClass selectionClass=(SelectionClass)classes[i];
				if (VerifyClass(element,selectionClass.className))
					return true;
			}
			return false;
		}
        public class SelectionClass {
            public string className;
            public bool recursive;
        }
		/// <summary>
		/// Negative values name modes so positive values can hold an exact count; zero marks an
		/// unparsed rule.
		/// </summary>
		private enum SelectionMode {			
			// extreme values
			unknown=0,oneOrMore=-1,anyNumber=-2,oneOrNone=-3,none=-4,multiple=-5
		}
	}
}
