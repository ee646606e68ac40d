/*
 * Base for property-grid proxies over a selection of evaluation objects of one type. The
 * constructor stores the selection and adds one entry per application custom property unless the
 * proxy is a sub-proxy. It adds debug entries only when both its argument and the global debug
 * switch allow it; derived constructors then add their own entries and sort. Getters and setters
 * go through WalkLiveTargets, which re-filters the stored selection each time it is enumerated, so
 * objects deleted later are skipped. CreateRefreshedCopy rebuilds a proxy over the surviving
 * objects, and Dispose swaps the stored collections for empty ones.
 */
using System.Linq;
using System.Windows.Forms.Design;
using OblaLio.Collections;
using System.ComponentModel;
using OblaLio.Commands;
using OblaLio.Properties;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// Provides a base class for objects interested in displaying multi-selection
    /// properties in the property grid.
    /// </summary>
    /// <typeparam name="TEvaluation">The type of the evaluation represented.</typeparam>
    public abstract class MultiObjectProxy<TEvaluation> : DynamicPropertyList, IMultiPropertyProxy, IHasUnits
                           where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// The selection as given to the constructor, including objects that later become deleted;
        /// it is replaced by an empty collection on Dispose.
        /// </summary>
        ICollection<TEvaluation> evals;
        /// <summary>
        /// Masters of evals, computed on first use of TargetMasters and then cached.
        /// </summary>
        ICollection<TEvaluation> evalMasters;
        #region Protected Methods

        protected MultiObjectProxy(ICollection<TEvaluation> evals, bool modifiesDocument, 
            bool showDebugProps = true, bool isSubProxy = false)
            : base(modifiesDocument)
        {
            this.evals = evals;

            // Sub-proxies skip the custom-property entries; only a top-level proxy builds them
            // from evals.
            if (!isSubProxy)
            {
                InitializeCustomProperties();
            }

            if (showDebugProps)
            {
                InitializeDebugProperties();
            }
        }

        /// <summary>
        /// Opt into debug properties display and call this method.
        /// </summary>
        protected void InitializeDebugProperties()
        {
            // The per-proxy opt-in is not enough: nothing is added unless the global property-grid
            // debug switch is on, and Sort runs only when entries were added.
            if (!PropertyGridPanel.ShowDebugProperties)
                return;

            AddDebugProperties();
            Sort();
        }

        /// <summary>
        /// Overridable so a derived proxy can change the debug entries. Each entry passes no
        /// setter, reads its value once now, and is read again later through the same getter.
        /// </summary>
        protected virtual void AddDebugProperties()
        {
            Properties.Add(new PropertyData("Object Id", DebugResources.ObjectId, typeof(string), DebugResources.DebugGroup, Resources.EmptyHelp, GetObjectId(), null, GetObjectId));
            Properties.Add(new PropertyData("Moniker", DebugResources.Moniker, typeof(string), DebugResources.DebugGroup, Resources.EmptyHelp, GetMoniker(), null, GetMoniker));
            Properties.Add(new PropertyData("Object Type", DebugResources.ObjectType, typeof(string), DebugResources.DebugGroup, Resources.EmptyHelp, GetObjectType(), null, GetObjectType));
            Properties.Add(new PropertyData("Implcit", DebugResources.IsImplicit, typeof(string), DebugResources.DebugGroup, Resources.EmptyHelp, GetIsImplicit(), null, GetIsImplicit));
            Properties.Add(new PropertyData("Parent", DebugResources.Parent, typeof(string), DebugResources.DebugGroup, Resources.EmptyHelp, GetParent(), null, GetParent));
            Properties.Add(new PropertyData("Update State", DebugResources.UpdateState, typeof(string), DebugResources.DebugGroup, Resources.EmptyHelp, GetUpdateState(), null, GetUpdateState));
        }

        #endregion

        /// <summary>
        /// A private helper that handles getting the Id for multiple selection.
        /// </summary>
        /// <returns></returns>
        object GetObjectId()
        {
            // The checks run in order. An occurrence gives the occurrence marker even if it is
            // implicit. An implicit non-occurrence gives the implicit marker. A missing definition
            // gives an empty string. Only after these checks is the definition's Id used.
            return GetCommonValueInLiveTargets(delegate(TEvaluation obj)
            {
                if (obj is IOccurrence)
                    return DebugResources.OccurrenceValue;
                if (obj.IsImplicit)
                    return DebugResources.ImplicitValue;
                if (obj.Definition == null)
                    return string.Empty;
                return obj.Definition.Id.ToString();
            });
        }

        /// <summary>
        /// A private helper that handles getting the UpdateState for multiple selection.
        /// </summary>
        /// <returns></returns>
        object GetUpdateState()
        {
            return GetCommonValueInLiveTargets(delegate(TEvaluation obj)
            {
                // An implicit occurrence does not stop here; it falls through and reports its
                // master's state. For an occurrence, the master replaces obj and the master suffix
                // is appended, so an occurrence whose master is in state S shows S followed by
                // that suffix.
                bool isOccurrence = obj is IOccurrence;

                if (obj.IsImplicit)
                {
                    if (!isOccurrence)
                        return DebugResources.ImplicitValue;
                }

                string masterText = string.Empty;
                if (isOccurrence)
                {
                    masterText = DebugResources.MasterSuffix;
                    obj = Occurrence.GetMaster(obj);
                }

                if (obj.Definition == null)
                    return string.Empty;

                return obj.Definition.UpdateState + masterText;
            });
        }

        /// <summary>
        /// A private helper that handles getting the Moniker for multiple selection.
        /// </summary>
        /// <returns></returns>
        object GetMoniker()
        {
            return GetCommonValueInLiveTargets(delegate(TEvaluation obj)
            {
                return obj.Moniker;
            });
        }

        /// <summary>
        /// A private helper that handles getting the ObjectType for multiple selection.
        /// </summary>
        /// <returns></returns>
        object GetObjectType()
        {
            return GetCommonValueInLiveTargets(delegate(TEvaluation obj)
            {
                return obj.GetType().Name;
            });
        }

        /// <summary>
        /// A private helper that handles getting the IsImplicit property for multiple selection.
        /// </summary>
        /// <returns></returns>
        object GetIsImplicit()
        {
            return GetCommonValueInLiveTargets(delegate(TEvaluation obj)
            {
                return obj.IsImplicit;
            });
        }

        /// <summary>
        /// A private helper that handles getting the parent for multiple selection.
        /// </summary>
        /// <returns></returns>
        object GetParent()
        {
            return GetCommonValueInLiveTargets(delegate(TEvaluation obj)
            {
                return obj.Parent;
            });
        }

        /// <summary>
        /// Runs the delegate over live targets only and lets PropertiesHelper.GetCommonValue
        /// combine the results into one grid value.
        /// </summary>
        protected object GetCommonValueInLiveTargets(GetCommonValueDelegate<TEvaluation> getCommonValueDelegate)
        {
            return PropertiesHelper.GetCommonValue(WalkLiveTargets(), getCommonValueDelegate);
        }

        /// <summary>
        /// Variant for a subtype T: the live targets pass through Walk.Filter&lt;T&gt; so the
        /// delegate can take T before the results are combined.
        /// </summary>
        protected object GetCommonValueInLiveTargets<T>(GetCommonValueDelegate<T> getCommonValueDelegate) where T : class, TEvaluation
        {
            return PropertiesHelper.GetCommonValue(Walk.Filter<T>(WalkLiveTargets()), getCommonValueDelegate);
        }

        /// <summary>
        /// Static form for any sequence, for callers that gather the objects themselves.
        /// </summary>
        protected static object GetCommonValue<T>(IEnumerable<T> objects, GetCommonValueDelegate<T> getCommonValueDelegate)
        {
            return PropertiesHelper.GetCommonValue(objects, getCommonValueDelegate);
        }

        /// <summary>
        /// Lazy iterator whose checks run on each enumeration, not when the proxy is built. A
        /// target counts as live when it is not null, not deleted, and its context has either no
        /// source configuration or one that is not deleted.
        /// </summary>
        internal IEnumerable<TEvaluation> WalkLiveTargets()
        {
            foreach (TEvaluation obj in Walk.Filter<TEvaluation>(Targets))
            {
                if (!(obj is null) && (!obj.IsDeleted) &&
                   ((obj.Context.SourceConfiguration == null) ||
                    (!obj.Context.SourceConfiguration.IsDeleted)))
                    yield return obj;
            }
        }

        /// <summary>
        /// Copies the currently live targets into a new collection. This gives CreateRefreshedCopy
        /// overrides a fixed snapshot whose Count they check for zero.
        /// </summary>
        protected ICollection<TEvaluation> GetLiveTargets()
        {
            var result = new LazyList<TEvaluation>();
            foreach (TEvaluation target in WalkLiveTargets())
            {
                result.Add(target);
            }
            return result.List;
        }

        #region Public Members
        /// <summary>
        /// Create a refreshed copy of this proxy.  Objects that have been deleted
        /// should not be cached by this property.
        /// </summary>
        /// <returns></returns>
        public abstract IMultiPropertyProxy CreateRefreshedCopy();

        /// <summary>
        /// Returns the unit system that is relevant to the current document this proxy
        /// is looking at.
        /// </summary>
        /// <remarks>For example, in a OblaLio node with an AbsoluteLength property, 
        /// '' will resolve to meters.</remarks>
        public static IUnits CurrentUnits
        {
            // Read from the active interaction window on each call, not from this proxy's targets,
            // so it follows whichever window is active.
            get { return SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow); }
        }

        /// <summary>
        /// Returns the unit system that is relevant to the current document this proxy
        /// is looking at.
        /// </summary>
        /// <remarks>For example, in a OblaLio node with an AbsoluteLength property, 
        /// '' will resolve to meters.</remarks>
        public IUnits Units
        {
            get { return CurrentUnits; }
        }
        /// <summary>
        /// Returns the unit system that is relevant to the current document this proxy
        /// is looking at.
        /// </summary>
        /// <remarks>For example, in a OblaLio node with an AbsoluteLength property, 
        /// 'cm' will resolve to centimeters.</remarks>
        public IUnits UnitsSecondary
        {
            get { return SetUnitsCommand.GetUnitsSecondary(InteractionWindow.ActiveWindow); }
        }

        public IDetailSettings Settings
        {
            get
            {
                // Null for a missing or empty selection. Otherwise the settings come from the
                // context of the first target only, with no check that it is live.
                if (Targets == null || Targets.Count == 0)
                    return null;
                return DetailSettingsHelper.GetSettings(CollectionHelper.GetFirstMember<IEvaluation>(Targets).Context);
            }
        }
        #endregion

        #region IMultiProxyPropProxy Members

        /// <summary>
        /// Returns the stored selection unfiltered; WalkLiveTargets is the path that skips deleted
        /// objects.
        /// </summary>
        internal virtual ICollection<TEvaluation> Targets
        {
            get { return evals; }
        }

        internal virtual ICollection<TEvaluation> TargetMasters
        {
            get 
            {
                // Computed once. Dispose replaces the cache with an empty collection rather than
                // null, so it is not rebuilt afterwards.
                if (evalMasters == null)
                    evalMasters = Occurrence.GetMasters(evals);

                return evalMasters;
            }
        }

        internal IEnumerable<TEvaluation> WalkLiveTargetMasters()
        {
            // Unlike WalkLiveTargets, only null and deleted masters are skipped; the source
            // configuration is not checked.
            foreach (TEvaluation obj in TargetMasters)
            {
                if ((obj != null) && (!obj.IsDeleted))
                    yield return obj;
            }
        }


        ICollection<IEvaluation> IMultiPropertyProxy.Targets
        {
            // The interface view converts the stored targets to IEvaluation with deleted ones
            // included, whereas LiveTargets below yields only live ones.
            get { return CollectionHelper.ConvertAll<TEvaluation, IEvaluation>(Targets); }
        }

        IEnumerable<IEvaluation> IMultiPropertyProxy.LiveTargets
        {
            get { return WalkLiveTargets(); }
        }

        #endregion

        private void InitializeCustomProperties()
        {
            // Adds one grid entry per custom property registered with the application; properties
            // for which GetCustomPropertyData returns null are left out.
            foreach (var custom in ApplicationManager.Application.CustomProperties)
            {
                var p = GetCustomPropertyData(custom);
                if (p != null)
                    Properties.Add(p);
            }
        }

        private PropertyData GetCustomPropertyData(ICustomProperty prop)
        {
            string currentValue = null;
            bool hasDifferentValues = false;

            // Reads every stored target, live or not, and any null value hides the whole property.
            // Otherwise currentValue ends up as the shared value, or null once two values differ.
            // For values a, a, b it is a after two targets and null after the third, and later
            // values are no longer compared. An empty selection yields a null value.
            foreach (var e in evals)
            {
                var value = prop.GetValue(e);

                if (value == null)
                    return null;

                if (!hasDifferentValues)
                {
                    if (currentValue == null)
                        currentValue = value;
                    else if (value != currentValue)
                    {
                        currentValue = null;
                        hasDifferentValues = true;
                    }
                }
            }

            var name = prop.Name;
            var undoTag = string.Format(Resources.ChangeProperty, name);
            GetterDelegate getter;
            SetterDelegate setter;

            // A property with its own editor is shown through a CustomPropertyWrapper whose
            // attributes pick the converter and editor. The getter returns the same wrapper
            // instance every time, and the setter unwraps the edited string.
            if (prop.HasEditor)
            {
                var wrapper = new CustomPropertyWrapper(currentValue);

                getter = () => wrapper;
                // Setters compare against currentValue as captured when the entry was built, not
                // against a fresh read from the targets.
                setter = newValue => SetCustomProperty(prop, currentValue, ((CustomPropertyWrapper)newValue).Value);

                return new CustomPropertyData(prop, name, typeof(CustomPropertyWrapper),
                    prop.Category, Resources.EmptyHelp, null, null, wrapper, setter, getter, undoTag);
            }

            getter = () => currentValue;
            setter = newValue => SetCustomProperty(prop, currentValue, (string)newValue);

            // A non-null list of valid values takes priority over the read-only check: the entry
            // uses ValidValuesConverter and keeps its setter even when IsReadOnly is true.
            var validValues = prop.ValidValues;
            if (validValues != null)
            {
                var p = new CustomPropertyData(prop, name, typeof(string),
                    prop.Category, Resources.EmptyHelp, null, typeof(ValidValuesConverter), currentValue, setter, getter, undoTag);
                p.SetValidValues(validValues);
                return p;
            }

            // A read-only property gets both a null setter and a ReadOnlyAttribute.
            var readOnly = prop.IsReadOnly;
            if (readOnly)
                setter = null;

            var property = new PropertyData(name, name, typeof(string),
                prop.Category, Resources.EmptyHelp, currentValue, setter, getter, undoTag: undoTag);

            if (readOnly)
                AddPropertyAttribute(property, ReadOnlyAttribute.Yes);

            return property;
        }

        private void SetCustomProperty(ICustomProperty prop, string oldValue, string newValue)
        {
            // A null edit, or one equal to the value shown when the entry was built, writes
            // nothing. Otherwise every stored target, not only the live ones, receives the new
            // value. With mixed values the old value is null, so any non-null edit is written.
            if (newValue != null && newValue != oldValue)
            {
                foreach (var e in evals)
                    prop.SetValue(e, newValue);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Empty collections rather than null mean that later calls such as
                // WalkLiveTargets, TargetMasters and JournalIdentifier see no objects instead of
                // the disposed selection.
                evals = EmptyCollection<TEvaluation>.Default;
                evalMasters = EmptyCollection<TEvaluation>.Default;
            }
            base.Dispose(disposing);
        }

        public override string JournalIdentifier
        {
            get 
            {
                // Returns an empty string for an empty selection; otherwise the type name of the
                // first target's master, so an occurrence is named after its master's type.
                if (!evals.Any())
                    return string.Empty;

                return Occurrence.GetMaster(CollectionHelper.GetFirstMember(evals)).GetType().Name;
            }
        }
    }
}
