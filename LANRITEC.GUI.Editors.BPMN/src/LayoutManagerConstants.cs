/*
 * Holds the layout defaults: compile-time constants plus mutable static fields that layout and
 * rule code reads directly. The static field initializers run in textual order before the static
 * constructor body, so fields derived from other values (PoolLeftPadding, SwimlaneLeftPadding,
 * MinSwimlaneSize) are computed from the initial values only. The constructor then overwrites a
 * subset of fields from the workbench preferences section. A preference that changes a base value,
 * such as PoolPadding, does not recompute fields that were derived from it earlier.
 */
using System.Drawing;
using LANRITEC.GUI.Plugin;

namespace LANRITEC.GUI.Editors.BPMN
{
    /// <summary>
    /// This class holds all the prefereneces and default values that
    /// are being used by Layout code.
    /// </summary>
    public class LayoutManagerConstants
    {
        /// <summary>Has to have this name.</summary>
        public const string LayoutPreferencesSection = "LANRITEC.GUI.Editors.Layout.Preferences";

        /// <summary>
        /// The default diagram's width.
        /// </summary>
        public const int DefaultDiagramWidth = 1000;
        /// <summary>
        /// The default diagram's height.
        /// </summary>
        public const int DefaultDiagramHeight = 1000;
        /// <summary>
        /// The default pool's padding.
        /// </summary>
        public const int DefaultPoolPadding = 10;
        /// <summary>
        /// The default swimlane's padding.
        /// </summary>
        public const int DefaultSwimlanePadding = 15;
        /// <summary>
        /// The default label width.
        /// </summary>
        public const int DefaultLabelWidth = 17;
        /// <summary>
        /// The default activity space.
        /// </summary>
        public const int DefaultActivitySpace = 30;

        /// <summary>
        /// RulesUtil.CanDock reads these snapping flags; setting one to false stops pools or
        /// swimlanes of that kind from docking.
        /// </summary>
        public static bool EnableSwimlaneSnapping = true;
        public static bool EnablePoolSnapping = true;
        public static bool EnableBlockOverlapping = false;
        /// <summary>
        /// Fallback interior padding that GetInteriorPaddingFor returns for any object that is not
        /// a diagram, pool, swimlane or subprocess, including null.
        /// </summary>
        public static int DefaultInteriorPadding = 5;
        /// <summary>
        /// Starts at DefaultPoolPadding, which is 10, unlike the other interior paddings, which are
        /// 5.
        /// </summary>
        public static int InteriorDiagramPadding = DefaultPoolPadding;
        public static int InteriorPoolPadding = 5;
        public static int InteriorSwimlanePadding = 5;
        public static int InteriorSubprocessPadding = 5;
        public static int PoolPadding = DefaultPoolPadding;
        /// <summary>
        /// Computed once at type initialization as 17 + 10 = 27. It can later be replaced directly
        /// by the "PoolLeftPadding" preference, but it is not recomputed if only "PoolPadding"
        /// changes.
        /// </summary>
        public static int PoolLeftPadding = DefaultLabelWidth + PoolPadding;
        public static int SwimlanePadding = DefaultSwimlanePadding;
        /// <summary>
        /// Computed once as 17 + 15 = 32 from the initial swimlane padding.
        /// </summary>
        public static int SwimlaneLeftPadding = DefaultLabelWidth + SwimlanePadding;
        public static int ActivityHorizontalSpace = DefaultActivitySpace;
        public static int ActivityVerticalSpace = DefaultActivitySpace;
        public static int SubProcessPadding = 20;
        public static bool SortLanes = false;

        /// <summary>
        /// A mutable Size struct held in a field, so the static constructor can assign its Width
        /// and Height in place.
        /// </summary>
        public static Size MinPoolSize = new Size(980, 485);
        /// <summary>
        /// Evaluated from the initial values as 980 - 10 - 27 = 943 wide and 2 * 15 = 30 high. It
        /// is not refreshed when preferences later change MinPoolSize or the paddings.
        /// </summary>
        public static Size MinSwimlaneSize = new Size(
            MinPoolSize.Width - PoolPadding - PoolLeftPadding, 2*SwimlanePadding);
        public static Size MinExpandedSubProcessSize = new Size(150, 80);
          
        // Minimum sizes.

        public static System.Drawing.Size MinimumDiagramSize = new System.Drawing.Size(400, 300);
        /// <summary>
        /// The Minimum* sizes form a set separate from the Min* sizes above and are not read from
        /// preferences.
        /// </summary>
        public static System.Drawing.Size MinimumPoolSize = new System.Drawing.Size(250, 160);
        public static System.Drawing.Size MinimumSwimlaneSize = new System.Drawing.Size(200, 50);
        public static System.Drawing.Size MinimumExpandedSubprocessSize = new System.Drawing.Size(150, 80);
        /// <summary>
        /// Subprocess, activity, gateway and event minimums all reuse the swimlane padding
        /// constant, giving 15 x 15.
        /// </summary>
        public static System.Drawing.Size MinimumSubprocessSize = new System.Drawing.Size(DefaultSwimlanePadding, DefaultSwimlanePadding);
        public static System.Drawing.Size MinimumActivitySize = new System.Drawing.Size(DefaultSwimlanePadding, DefaultSwimlanePadding);
        public static System.Drawing.Size MinimumGatewaySize = new System.Drawing.Size(DefaultSwimlanePadding, DefaultSwimlanePadding);
        public static System.Drawing.Size MinimumEventSize = new System.Drawing.Size(DefaultSwimlanePadding, DefaultSwimlanePadding);

        /// <summary>
        /// Default to true. Each can be turned off by the preference key of the same name in the
        /// static constructor.
        /// </summary>
        public static bool AfterDeleteShape = true;
        public static bool AfterInsertShape = true;
        public static bool AfterLink = true;

        /// <summary>
        /// Runs once, before the first access to any static member. Every field not assigned here
        /// keeps its initializer value.
        /// </summary>
        static LayoutManagerConstants()
        {
            // Read preferences.
            LANRITEC.Core.Runtime.Preferences.IPreferences preferences =
                GUIPlugin.Workbench.Preferences;
            // With no preferences store available, every field keeps its compiled default.
            if (preferences != null)
            {
                // Each lookup passes a fallback value, so a missing key leaves the default in
                // place; for the activity spaces the fallback is 30.
                LayoutManagerConstants.ActivityHorizontalSpace =
                    preferences.GetValue(LayoutPreferencesSection,
                    "ActivityHorizontalSpace", DefaultActivitySpace);
                LayoutManagerConstants.ActivityVerticalSpace =
                    preferences.GetValue(LayoutPreferencesSection,
                    "ActivityVerticalSpace", DefaultActivitySpace);

                // Width and Height are separate keys, so a store that holds only one of them
                // changes only that dimension.
                LayoutManagerConstants.MinPoolSize.Width = preferences.GetValue(
                    LayoutPreferencesSection, "MinPoolSizeW",
                    LayoutManagerConstants.MinPoolSize.Width);
                LayoutManagerConstants.MinPoolSize.Height = preferences.GetValue(
                    LayoutPreferencesSection, "MinPoolSizeH",
                    LayoutManagerConstants.MinPoolSize.Height);

                LayoutManagerConstants.MinExpandedSubProcessSize.Width = preferences.GetValue(
                    LayoutPreferencesSection, "MinExpandedSubProcessSizeW",
                    LayoutManagerConstants.MinExpandedSubProcessSize.Width);
                LayoutManagerConstants.MinExpandedSubProcessSize.Height = preferences.GetValue(
                    LayoutPreferencesSection, "MinExpandedSubProcessSizeH",
                    LayoutManagerConstants.MinExpandedSubProcessSize.Height);

                // The fallback is the field's current value (27 here), so a missing key keeps the
                // value computed by the initializer.
                LayoutManagerConstants.PoolLeftPadding = preferences.GetValue(
                    LayoutPreferencesSection, "PoolLeftPadding",
                    LayoutManagerConstants.PoolLeftPadding);
                LayoutManagerConstants.PoolPadding = preferences.GetValue(
                    LayoutPreferencesSection, "PoolPadding",
                    LayoutManagerConstants.PoolPadding);
                LayoutManagerConstants.SubProcessPadding = preferences.GetValue(
                    LayoutPreferencesSection, "SubProcessPadding",
                    LayoutManagerConstants.SubProcessPadding);
                LayoutManagerConstants.SwimlanePadding = preferences.GetValue(
                    LayoutPreferencesSection, "SwimlanePadding",
                    LayoutManagerConstants.SwimlanePadding);
                LayoutManagerConstants.SwimlaneLeftPadding = preferences.GetValue(
                    LayoutPreferencesSection, "SwimlaneLeftPadding",
                    LayoutManagerConstants.SwimlaneLeftPadding);
                // Uses the bool form of GetValue; lanes stay unsorted unless the preference is
                // set.
                LayoutManagerConstants.SortLanes = preferences.GetValue(
                    LayoutPreferencesSection, "SortLanes",
                    LayoutManagerConstants.SortLanes);
                
                // LINK
                LayoutManagerConstants.AfterLink = preferences.GetValue(
                    LayoutPreferencesSection, "AfterLink",
                    LayoutManagerConstants.AfterLink);

                // INSERT
                LayoutManagerConstants.AfterInsertShape = preferences.GetValue(
                    LayoutPreferencesSection, "AfterInsertShape",
                    LayoutManagerConstants.AfterInsertShape);

                // DELETE
                LayoutManagerConstants.AfterDeleteShape = preferences.GetValue(
                    LayoutPreferencesSection, "AfterDeleteShape",
                    LayoutManagerConstants.AfterDeleteShape);
            }
        }
    }
}
