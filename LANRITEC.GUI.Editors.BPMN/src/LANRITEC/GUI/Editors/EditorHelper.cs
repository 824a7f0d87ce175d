using System;
using System.IO;
using Path = System.IO.Path;

using LANRITEC.Core.Runtime;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Document;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Property;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.SupportingTypes;
using LANRITEC.Core.Resources.Workspace;
using LANRITEC.GUI.Editors.BPMN;
using LANRITEC.GUI.Model;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Workbench;
using LANRITEC.Util;


namespace LANRITEC.GUI.Editors {
	/// <summary>
	/// Helper methods to find and open editors.
	/// </summary>
	public sealed class EditorHelper {
		public static readonly IEditor[] EmptyEditors = new IEditor[0];
		
		public static IEditor GetEditor(BPObject bpobj) {
			if (bpobj == null) return null;
			
			BPObject bpobjActivation = null;
			// Only BPD_Base objects map to a diagram editor; anything else returns null.
			if (bpobj is BPD_Base) {
				// Get activation target
				if (bpobj is BPD_Diagram)
					bpobjActivation = bpobj as BPD_Diagram;
				// An embedded subprocess with its own diagram uses that diagram's editor, as in
				// OpenEditor; otherwise (also a subprocess linked to a diagram) the editor of the
				// enclosing diagram is used.
				if (bpobj is BPD_SubProcess) {
					BPD_SubProcess subProcess = bpobj as BPD_SubProcess;
					if (subProcess.DiagramRef != null && subProcess.SubProcessType == BPD_SubProcess.SubProcessTypes.Embedded)
						bpobjActivation = subProcess.DiagramRef;
				}
				// Get topmost diagram to activate and get editor from
				if (bpobjActivation == null) bpobjActivation = ((BPD_Object) (bpobj as BPD_Base)).ParentDiagram;
			}
			if (bpobjActivation == null) return null;
			
			IWorkbenchLayout wl = GUIPlugin.Workbench.WorkbenchLayout;
			// Looks up an already open editor only; nothing is opened here.
			return wl.GetEditor(new BPObjectEditorInput(bpobjActivation));
		}
		
		
		public static IEditor OpenEditor(BPObject bpobj) {
			if (bpobj == null) return null;
			
			object fileToOpen = null;
			if (bpobj is BPD_Expression || bpobj is BPD_Rule) {
				fileToOpen = bpobj;
			}
			else if (bpobj is BPD_Property) {
				// Properties get an editor only when their type is String.
				if ((bpobj as BPD_Property).Type == TypeCode.String)
					fileToOpen = bpobj;
			}
			else if (bpobj is BPD_Base) {
				// Get topmost diagram to activate and get editor from
				if (bpobj is BPD_Diagram)
					fileToOpen = bpobj as BPD_Diagram;
				if (bpobj is BPD_SubProcess) {
					BPD_SubProcess subProcess = bpobj as BPD_SubProcess;
					// An embedded subprocess with no diagram reference may instead link to a .xoml
					// file, which then opens as a file.
					if (subProcess.DiagramRef != null && subProcess.SubProcessType == BPD_SubProcess.SubProcessTypes.Embedded)
						fileToOpen = subProcess.DiagramRef;
					else if (subProcess.DiagramRef == null
					         && subProcess.SubProcessType == BPD_SubProcess.SubProcessTypes.Embedded)
						fileToOpen = DiagramLinkFileRef(subProcess);
				}
				// Falls back to the enclosing diagram when no more specific target was found.
				if (fileToOpen == null) fileToOpen = ((BPD_Object) (bpobj as BPD_Base)).ParentDiagram;
			}
			if (fileToOpen == null) return null;

			IEditorRegistry registry = GUIPlugin.Workbench.EditorRegistry;
			IEditorDescriptor editorDescriptor;
			
			// Get default editor and editor input based on object type
			if (fileToOpen is BPObject) {
				// Object editors are keyed by the full type name, and file editors by extension.
				editorDescriptor = registry.GetDefaultEditor(fileToOpen.GetType().FullName);
				if (editorDescriptor != null)
					return GUIPlugin.Workbench.WorkbenchLayout.OpenEditor(new BPObjectEditorInput(fileToOpen as BPObject),
					                                                      editorDescriptor.Identifier);
			} else if (fileToOpen is IFile) {
				IFile abstractFileToOpen = fileToOpen as IFile;
				editorDescriptor = registry.GetDefaultEditor(abstractFileToOpen.FileExtension);
				if (editorDescriptor != null)
					return GUIPlugin.Workbench.WorkbenchLayout.OpenEditor(new FileEditorInput(abstractFileToOpen),
					                                                      editorDescriptor.Identifier);
			}
			return null;
		}
		

		/// <summary>
		/// Returns an IFile if sub process is defined by a file. Otherwise, returns null.
		/// </summary>
		public static IFile DiagramLinkFileRef(BPD_SubProcess sub) {
			IFile file = null;
			// A subprocess with an inline diagram never has a file link.
			if (sub.DiagramRef != null) return null;
			
			String filePath = null;
			if (sub.DiagramRefID != null && sub.DiagramRefID.EndsWith(".xoml")) {
				filePath = sub.DiagramRefID;
				
				// Create .XOML file object
				IFile currentFileModel = ModelFileManager.GetFile((sub as BPObject).Tree as BPMNTree);
				if (currentFileModel != null) {
					IFolder localFolderRoot = currentFileModel.ParentFolder;
					if (localFolderRoot == null) localFolderRoot = currentFileModel.Project.Project.RootFolder;
					if (localFolderRoot != null) {
						String fullPath = Path.Combine(Path.GetDirectoryName(currentFileModel.URI), filePath);
						file = new LocalFile(Path.GetDirectoryName(fullPath),
						                     Path.GetFileName(fullPath));
					}
				}
			}
			return file;
		}
		
		
		/// <summary>
		/// Opens an editor on the input file.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public static IEditor OpenEditor(IFile input) {
			Assert.IsNotNull(input);
			IEditorDescriptor editorDescriptor = GetDefaultEditor(input);
			if (editorDescriptor == null) return null;
			return GUIPlugin.Workbench.WorkbenchLayout.OpenEditor(new FileEditorInput(input), editorDescriptor.Identifier);
		}
		
		/// <summary>
		/// Gets the default editor for the input file.
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public static IEditorDescriptor GetDefaultEditor(IFile input) {
			Assert.IsNotNull(input);
			IEditorRegistry registry = GUIPlugin.Workbench.EditorRegistry;
			String fileExtension = new FileInfo(input.URI).Extension;
			// The extension keeps its leading dot and is upper-cased before the registry lookup.
			return registry.GetDefaultEditor(fileExtension.ToUpper());
		}
		
		
		public static void SetDefaultEditor(IFile input, String editorId) {
			
		}
		
		
		/// <summary>
		/// Get all opened parent editors of this object that is not null.
		/// </summary>
		/// <param name="obj">The starting object to find the opened parents of.</param>
		/// <returns>An array of opened editors that are parents of this object.</returns>
		public static IEditor[] GetParentOpenedEditors(object obj) {
			if (obj == null) return EmptyEditors;
			IEditor[] editors = GUIPlugin.Workbench.WorkbenchLayout.Editors;
			if (editors.Length == 0) return EmptyEditors;
			// objects runs parallel to editors, so an index found in objects selects the matching
			// editor.
			object[] objects = new object[editors.Length];
			int count = 0;
			for (int i = 0; i < editors.Length; i++) {
				ObjectEditorInput input = editors[i].EditorInput as ObjectEditorInput;
				objects[i] = (input == null) ? null : input.TargetObject;
				if (objects[i] == null) count++;
			}
			if (count == editors.Length) return EmptyEditors;
			
			// Result capacity is the number of editors that have a target object, which bounds how
			// many can match.
			int index = 0, length = editors.Length - count;
			IEditor[] result = null;
			int pos = Array.IndexOf(objects, obj);
			// The object's own editor, if open, comes first, followed by its ancestors from
			// nearest to farthest.
			if (pos >= 0) {
				result = new IEditor[length];
				result[index++] = editors[pos];
			}
			// Climbs through IWorkbenchAdapter parents until an object has no adapter or no
			// parent.
			while (obj != null) {
				IAdaptable adaptable = obj as IAdaptable;
				IWorkbenchAdapter workbenchAdapter = (adaptable == null) 
					? null 
					: (IWorkbenchAdapter) adaptable.GetAdapter(typeof(IWorkbenchAdapter));
				obj = (workbenchAdapter == null) ? null : workbenchAdapter.GetParent(obj);
				if (obj != null) {
					pos = Array.IndexOf(objects, obj);
					if (pos >= 0) {
						if (result == null) result = new IEditor[length];
						result[index++] = editors[pos];
					}
				}
			}
			// The result is trimmed to the matches found; when none are found, the empty array is
			// returned.
			if (index > 0 && index < length) {
				IEditor[] newResult = new IEditor[index];
				Array.Copy(result, newResult, index);
				result = newResult;
			}
			return (result != null) ? result : EmptyEditors;
		}
		
		
		/// <summary>
		/// Get all opened children editors of this object that is not null.
		/// </summary>
		/// <param name="obj">The starting object to find the opened children of.</param>
		/// <returns>An array of opened editors that are children of this object.</returns>
		public static IEditor[] GetChildrenOpenedEditors(object obj) {
			if (obj == null) return EmptyEditors;
			IEditor[] editors = GUIPlugin.Workbench.WorkbenchLayout.Editors;
			if (editors.Length == 0) return EmptyEditors;
			object[] objects = new object[editors.Length];
			int count = 0;
			for (int j = 0, k = editors.Length; j < k; j++) {
				ObjectEditorInput input = editors[j].EditorInput as ObjectEditorInput;
				objects[j] = (input == null) ? null : input.TargetObject;
				if (objects[j] == null) count++;
			}
			if (count == editors.Length) return EmptyEditors;
			
			int index = 0, length = editors.Length - count;
			IEditor[] result = null;
			for (int i = 0, n = objects.Length; i < n; i++) {
				object parent = objects[i];
				while (parent != null) {
					IAdaptable adaptable = parent as IAdaptable;
					IWorkbenchAdapter workbenchAdapter = (adaptable == null) 
						? null 
						: (IWorkbenchAdapter) adaptable.GetAdapter(typeof(IWorkbenchAdapter));
					parent = (workbenchAdapter == null) ? null : workbenchAdapter.GetParent(parent);
					// Parents are compared by reference. Each editor is counted once, at the first
					// ancestor that equals obj.
					if (parent == obj) {
						if (result == null) result = new IEditor[length];
						result[index++] = editors[i];
						break;
					}
				}
			}
			if (index > 0 && index < length) {
				IEditor[] newResult = new IEditor[index];
				Array.Copy(result, newResult, index);
				result = newResult;
			}
			return (result != null) ? result : EmptyEditors;
		}
	}
}
