/*
 * Builds an editable property list for a selection of sheet-metal tabs, showing tab parameters and
 * the overlap mode. The constructor checks every tab first to decide which properties fit the
 * whole selection. Tab type, overlap mode and how the two frames' Y directions relate control
 * whether Length, Space, Height and Overlap are offered. Edits are parsed as lengths in the
 * proxy's units and sent through the session as one modify command per tab. The two enum
 * converters supply the display names that label parameters and overlap choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio {
    /// <summary>
    /// Gives each tab parameter type its localized display name; ConvertTabParameterTypeToString
    /// builds one of these to label properties.
    /// </summary>
    internal class SheetMetalTabParameterTypeTypeConverter : MappedEnumConverter {
        public SheetMetalTabParameterTypeTypeConverter() {
            AddMapping(SheetMetalTabParameterType.Length, Resources.Length);
            AddMapping(SheetMetalTabParameterType.Space, Resources.SheetMetalTabSpace);
            AddMapping(SheetMetalTabParameterType.Clearance1, Resources.SheetMetalTabClearance1);
            AddMapping(SheetMetalTabParameterType.Height, Resources.Height);
            AddMapping(SheetMetalTabParameterType.Clearance2, Resources.SheetMetalTabClearance2);
            AddMapping(SheetMetalTabParameterType.RoundRadius, Resources.RoundRadius);
            AddMapping(SheetMetalTabParameterType.ChamferDistance, Resources.SheetMetalTabChamferDistance);
        }
    }

    /// <summary>
    /// Exposes the shared parameters of several tabs at once; the session is kept so that every
    /// edit runs as a command.
    /// </summary>
    public sealed class SheetMetalTabPropertiesProxy :BaseSheetMetalProxyWithParameters<ISheetMetalTab, SheetMetalTabParameterType> {
        private readonly ISession session;

        public SheetMetalTabPropertiesProxy(ISession session, ICollection<ISheetMetalTab> tabs, bool modifiesDocument)
            : base(tabs, modifiesDocument) {
            this.session = session;

            // Each flag starts true and is cleared by any tab that rules it out, so after the loop
            // a true flag means no tab in the selection blocks it.
            bool canStraight = true, canBeveled = true, canCreateTwoSidedOverlap = true, canCreateDepthClearance = true, canCreateGussetOverlap = true, canCreateFold = true;
            foreach (ISheetMetalTab tab in tabs) {
                if (tab.Type == SheetMetalTabType.Beveled) {
                    canBeveled = false;
                } else if (tab.Type == SheetMetalTabType.Straight) {
                    canStraight = false;
                }
                if (tab.Overlap == SheetMetalTabOverlap.Full) {
                    canCreateTwoSidedOverlap = false;
                }
                IFrame frame1 = tab.Frame1;
                IFrame frame2 = tab.Frame2;
                // Depth clearance stays allowed only when every tab's two frame Y directions are
                // either perpendicular or parallel; a tab at, say, 45 degrees clears it.
                if (!frame1.DirY.IsPerpendicularTo(frame2.DirY)) {
                    if (!frame1.DirY.IsParallelTo(frame2.DirY)) {
                        canCreateDepthClearance = false;
                    }
                }
                // A tab whose master is a T-tab counts as a legacy gusset, which still permits
                // gusset overlap even without parallel frames.
                bool legacyGusset = SheetMetalTabHelper.IsSheetMetalTTab(Occurrence.GetMaster(tab));
                bool parallel = frame1.DirY.IsParallelTo(frame2.DirY);
                if (!parallel && !legacyGusset) {
                    canCreateGussetOverlap = false;
                }
                // The Overlap property is offered only if no tab is a legacy gusset and no tab has
                // parallel frame Y directions.
                if (legacyGusset || parallel) {
                    canCreateFold = false;
                }
            }

            // Walks every enum value in declaration order, so properties are added in the enum's
            // order.
            foreach (SheetMetalTabParameterType paramType in Enum.GetValues(typeof(SheetMetalTabParameterType))) {
                switch (paramType) {
                    case SheetMetalTabParameterType.Length:
                        if (canStraight) {
                            TryAddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), ConvertTabParameterTypeToString(paramType), Resources.SheetMetalGroup, Resources.ChangeTabParameter);
                        }
                        break;
                    case SheetMetalTabParameterType.Space:
                        if (canStraight) {
                            TryAddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), ConvertTabParameterTypeToString(paramType), Resources.SheetMetalGroup, Resources.ChangeTabParameter);
                        } else if (canBeveled) {
                            TryAddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), Resources.Width, Resources.SheetMetalGroup, Resources.ChangeTabParameter);
                        }
                        break;
                    case SheetMetalTabParameterType.Height:
                        // Height needs either no Full-overlap tab plus perpendicular-or-parallel
                        // frames throughout, or gusset overlap allowed for every tab.
                        if ((canCreateTwoSidedOverlap && canCreateDepthClearance) || canCreateGussetOverlap) {
                            TryAddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), ConvertTabParameterTypeToString(paramType), Resources.SheetMetalGroup, Resources.ChangeTabParameter);
                        }
                        break;
                    case SheetMetalTabParameterType.Clearance2:
                        // Depth clearance is added whatever the flags, as a string property with
                        // its own getter and setter.
                        TryAddDepthClearance();
                        break;
                    // Clearance1, RoundRadius, ChamferDistance and any other value not handled
                    // above are always attempted.
                    default:
                        TryAddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), ConvertTabParameterTypeToString(paramType), Resources.SheetMetalGroup, Resources.ChangeTabParameter);
                        break;
                }
            }
            // GetTabOverlap is passed twice: its current result is the initial value, and the
            // delegate refreshes it later.
            if(canCreateFold) {
                Properties.Add(new PropertyData("Overlap", Resources.SheetMetalTabOverlap,
                    typeof(SheetMetalTabOverlap), Resources.SheetMetalGroup, Resources.EmptyHelp, null,
                    typeof(SheetMetalTabOverlapConverter), GetTabOverlap(), SetTabOverlap,
                    GetTabOverlap, null, false, Resources.ChangeSheetMetalGussetType));
            }
        }

        private bool TryAddDepthClearance() {
            var item = new PropertyData(StringHelper.ConvertToInvariantString(SheetMetalTabParameterType.Clearance2),
                ConvertTabParameterTypeToString(SheetMetalTabParameterType.Clearance2), typeof (string),
                Resources.SheetMetalGroup, Resources.EmptyHelp, GetSheetMetalTabDepthClearance(),
                SetSheetMetalTabDepthClearance, GetSheetMetalTabDepthClearance, null,
                Resources.ChangeTabParameter);

            Properties.Add(item);
            return true;
        }

        /// <summary>
        /// Reads Clearance2 from every target and compares the values with the length comparator;
        /// no common value gives null, which shows as blank.
        /// </summary>
        private object GetSheetMetalTabDepthClearance() {
            double ? commonValue;
            CollectionHelper.TryGetCommonValue(Targets, (ISheetMetalTab tab) =>{
                double value;
                SheetMetalTab.TryGetTabParameter(tab, SheetMetalTabParameterType.Clearance2, out value);
                return (double?) value;
            }, SheetMetalPropertiesHelper.LengthValueComparator, out commonValue);

            if (!commonValue.HasValue) {
                return null;
            }
            var formatOptions = new Length.FormatOptions(false, false, true, 6, false);
            // The magnitude is shown, so a stored -2 and a stored 2 both display as a length of 2.
            return Length.Format(Math.Abs(commonValue.Value), this, formatOptions);
        }

        /// <summary>
        /// Values that are not strings are ignored, and only tabs that are still alive are changed.
        /// </summary>
        private void SetSheetMetalTabDepthClearance(object value) {
            var strValue = value as string;
            if (strValue == null) {
                return;
            }
            foreach (
                ISheetMetalTab target in Targets.Where(tab => NominalHelper.IsAlive((IEvaluation) tab))) {
                SetParameter(SheetMetalTabParameterType.Clearance2, target, strValue);
            }
        }

        /// <summary>
        /// Makes a new converter on every call, so each label is looked up fresh from resources.
        /// </summary>
        private static string ConvertTabParameterTypeToString(SheetMetalTabParameterType value) {
            var converter = new SheetMetalTabParameterTypeTypeConverter();
            return converter.ConvertToString(value);
        }
        /// <summary>
        /// Rebuilds the proxy from the live targets only, so the constructor works out the flags
        /// again; returns null once no tab is left.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy() {
            ICollection<ISheetMetalTab> targets = GetLiveTargets();
            if (targets.Count == 0) {
                return null;
            }
            return new SheetMetalTabPropertiesProxy(session, targets, ModifiesDocument);
        }
      
        /// <summary>
        /// Text that will not parse as a length is dropped silently; otherwise one command changes
        /// only this parameter on this single tab.
        /// </summary>
        protected override void SetParameter(SheetMetalTabParameterType paramType, ISheetMetalTab eval, string value) {
            double newValue;
            if (!Length.Parse(value, Units, out newValue)) {
                return;
            }
            var myParams = new Dictionary<SheetMetalTabParameterType, ISheetMetalObjectNumericParameterValue>();
            myParams.Add(paramType, new SheetMetalObjectLengthParameterValue(newValue));
            session.ExecuteCommand(new ModifySheetMetalTabCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection(eval), myParams, null));
        }

        /// <summary>
        /// Returns null when the targets give no common overlap, so mixed selections show blank.
        /// </summary>
        private object GetTabOverlap() {
            SheetMetalTabOverlap? overlap;
            if (!CollectionHelper.TryGetCommonValue(Targets, 
                (ISheetMetalTab tab) => (SheetMetalTabOverlap?) tab.Overlap, 
                out overlap)) {
                    return null;
            }
            return overlap;
        }
        /// <summary>
        /// The unboxing cast throws if value is null or not a SheetMetalTabOverlap; every target
        /// gets its own command with an empty parameter dictionary, so only overlap is sent.
        /// </summary>
        private void SetTabOverlap(object value) {
            var tabOverlap = (SheetMetalTabOverlap)value;
            foreach (ISheetMetalTab target in Targets) {
                session.ExecuteCommand(new ModifySheetMetalTabCommand(InteractionWindow.ActiveWindow, 
                    CollectionHelper.Collection(target),EmptyDictionary<SheetMetalTabParameterType, ISheetMetalObjectNumericParameterValue>.Default, 
                    tabOverlap));
            }
        }
    }

    /// <summary>
    /// Display names for the three overlap modes, used by the Overlap property's editor.
    /// </summary>
    public class SheetMetalTabOverlapConverter : MappedEnumConverter {
        public SheetMetalTabOverlapConverter() {
            AddMapping(SheetMetalTabOverlap.Full, Resources.Full);
            AddMapping(SheetMetalTabOverlap.PartialOneSided, Resources.PartialOneSided);
            AddMapping(SheetMetalTabOverlap.PartialTwoSided, Resources.PartialTwoSided);
        }
    }
}
