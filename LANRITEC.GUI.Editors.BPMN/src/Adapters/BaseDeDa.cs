/*
 * Links a business-process object (BPD_Object) to one shape in the BPMN diagram control, which is
 * identified by an integer handle. The adapter reaches the control by walking up to the topmost
 * parent adapter, which must itself be an IDeDa. While the handle is valid, the label, bounds,
 * visibility, fonts and colours are read from and written to the control. Without a shape, getters
 * fall back to the base adapter's stored values or to fixed defaults, and most setters do nothing.
 * Load creates the shape through ShapeFactory, and UpdateShape then pushes the decorated label and
 * colour onto it.
 */
using System;
using System.Drawing;
using LANRITEC.Core.Resources;
using LANRITEC.Core.Resources.ProcessModel.BPObjects;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN;
using LANRITEC.Core.Resources.ProcessModel.BPObjects.BPMN.Process;
using LANRITEC.GUI.Controls;
using LANRITEC.GUI.Controls.BPMN;
using LANRITEC.GUI.Editors.BPMN.DiagramActions;
using LANRITEC.GUI.Editors.BPMN.Adapters;
using LANRITEC.GUI.Editors.BPMN.Transactions;
using LANRITEC.GUI.Plugin;
using LANRITEC.GUI.Viewers;
using LANRITEC.GUI.Workbench;
using LANRITEC.Util;

namespace LANRITEC.GUI.Editors.BPMN.Adapters
{
    public class BaseDeDa : DrawingAdapter, IDeDa
    {

        /// <summary>   Property name for label property. This field is constant.
        /// </summary>
        public const string PropLabel = "Label";

        /// <summary>   Property name for IsShapeVisible property. This field is constant.
        /// </summary>
        public const string PropIsShapeVisible = "IsShapeVisible";

        /// <summary>   Property name for IsShapeInitialized property. This field is constant.
        /// </summary>
        public const string PropIsShapeInitialized = "IsShapeInitialized";

        /// <summary>
        /// Marks an adapter that has no shape yet. CreateShape only runs while the handle holds
        /// this value, and unloading resets the handle to it.
        /// </summary>
        public const int HandleNotInitialized = -1;

        /// <summary>
        /// This value never counts as initialized, yet CreateShape will not replace it and the
        /// IsShapeInitialized setter returns at once, so an adapter holding it can be neither
        /// loaded nor unloaded.
        /// </summary>
        public const int HandleDummy = -2;

        private int handle;

        /// <summary>
        /// Requested visibility, kept even while no shape exists. IsShapeVisible still reports
        /// false until a shape is there.
        /// </summary>
        private bool visible;

        private bool includeInPartialAutoLayout;

        public BaseDeDa(
            BPD_Object target, 
            IParentDrawingAdapter parent 
            ) : 
        
            base(parent, target )
        
        {
            handle = HandleNotInitialized;
            visible = true;
            includeInPartialAutoLayout = false;
        }

        /// <summary>
        /// Follows Parent links up to the topmost adapter: with this→A→B→null it returns B, and
        /// with no parent it returns null.
        /// </summary>
        public virtual IParentDrawingAdapter SuperParent 
        {	
            get {
                IParentDrawingAdapter result = Parent;
                for (IParentDrawingAdapter parent = result; parent != null; parent = parent.Parent)
                {
                    result = parent;
                }
                return result;
            }
        }

        /// <summary>
        /// The getter returns an empty string while no shape exists. The setter reads the old label
        /// first so the change event carries both values; without a shape it changes nothing and
        /// raises no event.
        /// </summary>
        public virtual string Label
        {
            get {
            
                string result = string.Empty;
                if (IsShapeInitialized )
                    result = Control.GetShapeLabel( ShapeHandle );
                return result;
            
            }
            set {
            
                string oldLabel = Label;
                if (IsShapeInitialized)
                {
                    Control.ChangeLabel( ShapeHandle, value );
                    OnPropertyChanged( PropLabel, oldLabel, value );
                }
            }
        }

        public virtual bool IsShapeInitialized 
        {	
            get {
            
                return HandleNotInitialized != handle && HandleDummy != handle;
            
            }
            set {
                // A dummy handle is left untouched and raises no event.
                if (HandleDummy == handle)return;
                bool shapeInitialized = HandleNotInitialized != handle;
                // Loading applies only when there is no shape and unloading only when there is
                // one. A request that matches the current state falls through both branches and
                // raises no event.
                if (!shapeInitialized && value)Load();
                else if (shapeInitialized && !value)
                {
                    // Set bounds again to have correct values in .xml
                    // (needed if someone asks again for the bounds!)
                    base.Bounds = Bounds;

                    // Any failure while deleting is ignored, and the handle is reset regardless,
                    // so the adapter counts as unloaded afterwards.
                    try{
                        Control.DeleteShape( handle );
                    }
                    catch (Exception) {
                    }
                    handle = HandleNotInitialized;
                }
            
                if (shapeInitialized != value)OnPropertyChanged( PropIsShapeInitialized, shapeInitialized, value );
            }
        }

        public virtual Rectangle ClientBounds 
        {	
            get {
            
                // Without a shape there is no client area, so the outer Bounds are returned
                // instead.
                Rectangle result = EmptyBounds;
                if (IsShapeInitialized )
                    result = Control.GetClientRect( ShapeHandle );
                else
                    result = Bounds;
                return result;
            
            }
            set {
            
                Rectangle oldClientBounds = ClientBounds;
                Rectangle newBounds = Bounds;
                // Keeps the margin between the outer and client rectangles. Example: with bounds
                // (5,5,90,50), old client (10,10,80,40) and new client (20,10,100,40), the size
                // grows by 20×0 and the offset is +10,0, giving (15,5,110,50).
                newBounds.Size += value.Size-oldClientBounds.Size;
                newBounds.Offset( value.Left-oldClientBounds.Left, value.Top-oldClientBounds.Top );
                Bounds = newBounds;
            }
        }

        public override Size MinSize
        {
            get
            {
                // No minimum size is enforced.
                return Size.Empty;
            }
        }

        public virtual bool ShowFocusRect 
        {
            get { return IsShapeInitialized && Control.GetShowFocusRect( ShapeHandle );}
            set { if (IsShapeInitialized) Control.SetShowFocusRect( ShapeHandle, value );}
        }

        protected virtual void CreateShape()
        {
            if (handle == HandleNotInitialized)
            {
                string error = null;
            
                try{
                    // If the factory throws, handle keeps HandleNotInitialized and the adapter
                    // stays unloaded. The next assignment reads the stored base bounds before the
                    // Bounds setter's getter overwrites them with the new shape's bounds, so the
                    // stored rectangle is pushed onto the shape.
                    handle = ShapeFactory.Instance.CreateShapeForObject(Target, Parent);

                    // Set bounds only if they are valid (not default anymore).
                    if (!base.Bounds.Equals( EmptyBounds ))
                        Bounds = base.Bounds;
                }
                catch( Exception e ){
                    error = e.Message;
                }
            }
        }

        public virtual void Load()
        {
            // Does nothing once a shape exists, so repeated Load calls create a single shape.
            if (!IsShapeInitialized )
            {
                CreateShape();
                UpdateShape();
            }
        }

        public virtual int ShapeHandle 
        {	
            get {return handle; }
        }

        public virtual bool IsShapeVisible
        {
            get { return IsShapeInitialized && visible;}
            set 
            {
                // The flag is stored, and the event raised, even without a shape. The old value is
                // !visible because only real changes reach this point.
                if (visible != value)
                {
                    visible = value;
                    if (IsShapeInitialized) Control.SetVisible(ShapeHandle, visible);
                    OnPropertyChanged( PropIsShapeVisible, !visible, visible );
                }
            }
        }

        protected virtual string TargetText
        {
            get {return ((BPObject)this.Target).Name;}
        }

        public virtual void UpdateShape()
        {
            // A null decorated text falls back to the raw name, and Color.Empty from the decorator
            // clears any temporary colour instead of setting one. The Label setter guards itself,
            // so only the colour step needs the IsShapeInitialized check.
            ILabelDecorator labelDecorator = GUIPlugin.Workbench.DecoratorManager.LabelDecorator;

            string targetText = TargetText;
            BPD_Object target = Target;

            string labelText = labelDecorator.DecorateText(targetText, target);
            Label = labelText ?? targetText;

            Color shapeColor = labelDecorator.DecorateBackgroundColor(Color.Empty, target);

            if (IsShapeInitialized )
            {
                if (shapeColor != Color.Empty )
                    Control.SetTemporaryShapeColor( ShapeHandle, shapeColor );
                else
                    Control.ClearTemporaryShapeColor( ShapeHandle );
            }
        }
        
        public virtual DiagramControlBPMN Control 
        {	
            get {
                // Every adapter in one tree uses its root's control. If the root is missing or is
                // not an IDeDa, the result is null.
                IParentDrawingAdapter superParent = SuperParent;
                if (superParent != null && superParent is IDeDa)
                    return ((IDeDa) superParent).Control;
                else
                    return null;
            }
        }

        public virtual bool IncludeInPartialAutoLayout 
        {	
            get {return this.includeInPartialAutoLayout; }
            set {this.includeInPartialAutoLayout = value; }
        }

        public override Rectangle Bounds 
        {	
            // With a shape, the control's bounds are copied into base.Bounds. The stored value
            // therefore follows moves made in the control and is still current after the shape is
            // deleted.
            get { 
                Rectangle result = EmptyBounds;
            
                // to avoid NULL CACHE handles
                if( IsShapeInitialized  )
                    result = Control.GetShapeOnlyBounds( ShapeHandle );
                else
                    result = base.Bounds;
            
                
                base.Bounds = result;
                return result;
            
            }
            set {
                // The comparison goes through the getter, so equal bounds cause no control call.
                // The new value is stored even without a shape, so CreateShape can apply it later.
                if (Bounds != value)
                {
                    base.Bounds = value;
                    if (IsShapeInitialized)
                        Control.SetShapeOnlyBounds(ShapeHandle, value);
                }
            }
        }

        public override string Persistence 
        {	
            // The setter only stores into the base. While a shape exists, the getter keeps
            // reporting the control's persistence rather than the stored value.
            get { return IsShapeInitialized ? Control.GetShapePersistence( ShapeHandle ) : base.Persistence;}
            set { base.Persistence=value; }
        }

        #region --------  own methods -------------------------------
        public virtual bool LabelVisible 
        {	
            // The label counts as visible while no shape exists, and the setter ignores changes
            // then.
            get {return IsShapeInitialized ? Control.GetLabelVisible( ShapeHandle ) : true; }
            set {
                if (LabelVisible != value && IsShapeInitialized )
                {
                    Control.SetLabelVisible( ShapeHandle, value );
                }
            }
        }

        public virtual string FontName
        {
            // This property and the font and colour properties below return the shape's value, or
            // without a shape a fixed default (empty name, size 10, false, Color.Empty). Their
            // setters drop the value when no shape exists.
            get {return IsShapeInitialized ? Control.GetFontName( ShapeHandle ) : string.Empty;}
            set {
                if (!IsShapeInitialized)return;
                Control.SetFontName( ShapeHandle, value );
            }
        }

        // emulate simple properties for shape
        public virtual Color FontColor 
        {	
            get {return IsShapeInitialized ? Control.GetFontColor( ShapeHandle, false ) : Color.Empty; }
            set {
                if (!IsShapeInitialized)return;
                Control.SetFontColor( ShapeHandle, value, false );
            }
        }

        public virtual int FontSize 
        {	
            get { return IsShapeInitialized ? Control.GetFontSize( ShapeHandle ) : 10; }
            set { if (IsShapeInitialized) Control.SetFontSize( ShapeHandle, value ); }
        }

        public virtual bool FontBold 
        {	
            get { return IsShapeInitialized ? Control.GetFontBold( ShapeHandle ) : false; }
            set { if (IsShapeInitialized) Control.SetFontBold( ShapeHandle, value ); }
        }

        public virtual bool FontItalic 
        {	
            get { return IsShapeInitialized ? Control.GetFontItalic( ShapeHandle ) : false; }
            set { if (IsShapeInitialized) Control.SetFontItalic( ShapeHandle, value ); }
        }

        public virtual bool FontUnderline 
        {	
            get { return IsShapeInitialized ? Control.GetFontUnderline( ShapeHandle ) : false; }
            set { if (IsShapeInitialized) Control.SetFontUnderline( ShapeHandle, value ); }
        }

        public virtual Color FillColor 
        {	
            get { return IsShapeInitialized ? Control.GetFillForeColor ( ShapeHandle, false ) : Color.Empty; }
            set { if (IsShapeInitialized) Control.SetFillForeColor( ShapeHandle, value, false ); }
        }

        public virtual Color LineColor 
        {	
            get { return IsShapeInitialized ? Control.GetLineColor	 ( ShapeHandle, false ) : Color.Empty; }
            set { if (IsShapeInitialized) Control.SetLineColor( ShapeHandle, value, false ); }
        }
        #endregion
    }
}
