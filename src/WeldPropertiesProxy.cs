/*
 * Drives a property panel for a selection of welds. The constructor builds a fixed set of
 * PropertyData rows grouped in three categories (general weld, fillet and intermittence), marks
 * each row read-only or editable, and then sorts them. Each row's getter asks the base class for
 * the value the live targets share through GetCommonValueInLiveTargets. Each non-null setter is a
 * closure from SetWeldProperty that looks up the live targets when an edit arrives and hands the
 * value to a per-weld setter. That setter either runs a session command or parses the value as
 * text into the weld's parameters. Row order comes from three comparers that share the rank table
 * in GetOrder, and CreateRefreshedCopy rebuilds the panel over the targets still live.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Modeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Property panel proxy over one or more welds. Each row reads the value the live targets
    /// share, and edits go to every live target.
    /// </summary>
    public class WeldPropertiesProxy : MultiObjectProxy<IWeldObject>
    {
        #region Construction

        /// <summary>
        /// Builds the property rows and then sorts them. Row values come from
        /// GetCommonValueInLiveTargets, so they reflect the whole selection, and each setter
        /// writes to every live target.
        /// </summary>
        public WeldPropertiesProxy(ICollection<IWeldObject> filletWelds, bool modifiesDocument)
          : base(filletWelds, modifiesDocument, true, false)
        {
             // The rows are built in a single pass, and setters made through SetWeldProperty write
             // to every live target.
             foreach (IWeldObject weldData in filletWelds)
            {
                #region Common Properties

                // A null setter gives the row no write path. The initial value and the getter both
                // go through GetWeldName, so the row starts with the name the live targets share
                // and is read the same way on refresh.
                var setName = null as SetterDelegate;
                var getName = new GetterDelegate(GetWeldName);
                // GetOrder compares a row's Name with resource strings such as
                // Resources.WeldDisplayName, which is the string passed here as the second and the
                // last argument. That match gives this row rank 0, so it sorts first in its
                // category.
                var Name = new PropertyData("Name", Resources.WeldDisplayName, typeof(string), Resources.WeldParams,
                  Resources.EmptyHelp, GetWeldName(), setName, getName, WeldPropertyComparer, Resources.WeldDisplayName);
                Properties.Add(Name);
                // The read-only attribute is attached through DynamicPropertyList rather than
                // declared on a property, because these rows are built at run time.
                DynamicPropertyList.AddPropertyAttribute(Name, new ReadOnlyAttribute(true));
                var setType = null as SetterDelegate;
                var getType = new GetterDelegate(GetWeldType);
                var typeValue = GetWeldType();
                var Type = new PropertyData("Weld Type", Resources.WeldParamType, typeof(string), Resources.WeldParams,
                  Resources.EmptyHelp, typeValue, setType, getType, WeldPropertyComparer, Resources.WeldParamType);
               Properties.Add(Type);
                DynamicPropertyList.AddPropertyAttribute(Type, new ReadOnlyAttribute(true));
                var setNumberOfWires = null as SetterDelegate;
                var getNumberOfWires = new GetterDelegate(GetWeldNumberOfWires);
                var NumWires = new PropertyData("Number Of Wires", Resources.WeldParamNumberOfWires, typeof(int), Resources.WeldParams,
                  Resources.EmptyHelp, GetWeldNumberOfWires(), setNumberOfWires, getNumberOfWires, WeldPropertyComparer, Resources.WeldParamNumberOfWires);
                Properties.Add(NumWires);
                DynamicPropertyList.AddPropertyAttribute(NumWires, new ReadOnlyAttribute(true));
                SetterDelegate setLength = SetWeldProperty(weldData, SetWeldLength);
                GetterDelegate getLength = new GetterDelegate(GetWeldLength);
                PropertyData Length = new PropertyData("Length", Resources.WeldParamLength, typeof(double), Resources.WeldParams,
                  Resources.EmptyHelp, GetWeldLength(), setLength, getLength, WeldPropertyComparer, Resources.WeldParamLength);
                Properties.Add(Length);
                DynamicPropertyList.AddPropertyAttribute(Length, new ReadOnlyAttribute(true));
                SetterDelegate setRodLength = SetWeldProperty(weldData, SetWeldRodLength);
                GetterDelegate getRodLength = new GetterDelegate(GetWeldRodLength);
                PropertyData RodLength = new PropertyData("Rod Length", Resources.WeldParamRodLength, typeof(double), Resources.WeldParams, 
                    Resources.EmptyHelp, GetWeldRodLength(), setRodLength, getRodLength, WeldPropertyComparer, Resources.WeldParamRodLength);
                Properties.Add(RodLength);
                DynamicPropertyList.AddPropertyAttribute(RodLength, new ReadOnlyAttribute(true));
                var setSequenceId = null as SetterDelegate;
                var getSequenceId = new GetterDelegate(GetWeldSequence);
                PropertyData SequenceId = new PropertyData("Sequence Id", Resources.WeldParamSequenceId, typeof(string), Resources.WeldParams, Resources.EmptyHelp, GetWeldSequence(), setSequenceId, getSequenceId, WeldPropertyComparer, Resources.WeldParamSequenceId);
                Properties.Add(SequenceId);
                DynamicPropertyList.AddPropertyAttribute(SequenceId, new ReadOnlyAttribute(true));
                // Size rows take their values from every weld's Parameters. Their setters act only
                // on welds whose Parameters is FilletWeldData and skip the rest.
                SetterDelegate setSize1 = SetWeldProperty(weldData, SetWeldSize1);
                GetterDelegate getSize1 = new GetterDelegate(GetWeldParamSize1);
                PropertyData Size1 = new PropertyData("Size 1", Resources.WeldParamSize1, typeof(double), Resources.WeldParams, Resources.EmptyHelp, GetWeldParamSize1(), setSize1, getSize1, WeldPropertyComparer, Resources.WeldParamSize1);
                Properties.Add(Size1);
                DynamicPropertyList.AddPropertyAttribute(Size1, new ReadOnlyAttribute(true));
                SetterDelegate setSize2 = SetWeldProperty(weldData, SetWeldSize2);
                GetterDelegate getSize2 = new GetterDelegate(GetWeldParamSize2);
                PropertyData Size2 = new PropertyData("Size 2", Resources.WeldParamSize2, typeof(double), Resources.WeldParams, Resources.EmptyHelp, GetWeldParamSize2(), setSize2, getSize2, WeldPropertyComparer, Resources.WeldParamSize2);
                Properties.Add(Size2);
                DynamicPropertyList.AddPropertyAttribute(Size2, new ReadOnlyAttribute(true));
                var setVolume = null as SetterDelegate;
                GetterDelegate getVolume = new GetterDelegate(GetWeldVolume);
                PropertyData Volume = new PropertyData("Volume", Resources.WeldParamVolume, typeof(double), Resources.WeldParams, Resources.EmptyHelp, GetWeldVolume(), setVolume, getVolume, WeldPropertyComparer, (string)null);
              
                Properties.Add(Volume);
                DynamicPropertyList.AddPropertyAttribute(Volume, new ReadOnlyAttribute(true));
                // Mass and Volume have no setters. Their values are whatever the weld's Parameters
                // report.
                var setMass = null as SetterDelegate;
                GetterDelegate getMass = new GetterDelegate(GetWeldMass);
                PropertyData Mass = new PropertyData("Mass", Resources.WeldParamMass, typeof(double), Resources.WeldParams, Resources.EmptyHelp, GetWeldMass(), setMass, getMass, WeldPropertyComparer, Resources.WeldParamMass);
                Properties.Add(Mass);
                DynamicPropertyList.AddPropertyAttribute(Mass, new ReadOnlyAttribute(true));
                SetterDelegate setTime = SetWeldProperty(weldData, SetWeldTime);
                GetterDelegate getTime = new GetterDelegate(GetWeldTime);
                var timeValue = GetWeldTime();
                PropertyData Time = new PropertyData("Time", Resources.WeldParamTime, typeof(double), Resources.WeldParams, Resources.EmptyHelp, timeValue, setTime, getTime, WeldPropertyComparer, Resources.WeldParams);
                Properties.Add(Time);
                DynamicPropertyList.AddPropertyAttribute(Time, new ReadOnlyAttribute(true));
                #endregion

                #region Fillet Weld Parameters
                // Fillet rows use the FilletWeldParams category and FilletWeldPropertyComparer.
                // Their getters return null for welds whose Parameters is not FilletWeldData.
                SetterDelegate setTrajectoryLength = SetWeldProperty(weldData, SetFilletWeldTrajectoryLength);
                GetterDelegate getTrajectoryLength = new GetterDelegate(GetFilletWeldTrajectoryLength);
                var TrajectoryLengthValue = GetFilletWeldTrajectoryLength();
                PropertyData TrajectoryLength = new PropertyData("Length", Resources.FilletWeldParamTrajectoryLength, typeof(double), Resources.FilletWeldParams, Resources.EmptyHelp,
                    TrajectoryLengthValue, setTrajectoryLength, getTrajectoryLength, FilletWeldPropertyComparer, Resources.FilletWeldParamTrajectoryLength);
                Properties.Add(TrajectoryLength);
                DynamicPropertyList.AddPropertyAttribute(TrajectoryLength, new ReadOnlyAttribute(true));
                SetterDelegate setNumberOfSides = SetWeldProperty(weldData, SetFilletWeldNumberOfSides);
                GetterDelegate getNumberOfSides = new GetterDelegate(GetFilletWeldNumberOfSides);
                var NumberOfSidesValue = GetFilletWeldNumberOfSides();
                PropertyData NumberOfSides = new PropertyData("Number of Sides", Resources.FilletWeldParamNumberOfSides, typeof(int), Resources.FilletWeldParams, Resources.EmptyHelp, 
                    NumberOfSidesValue, setNumberOfSides, getNumberOfSides, FilletWeldPropertyComparer, Resources.FilletWeldParamNumberOfSides);
                Properties.Add(NumberOfSides);
                DynamicPropertyList.AddPropertyAttribute(NumberOfSides, new ReadOnlyAttribute(true));

                #endregion

                #region Weld Intermittence Parameters
                // Is Intermittent stays in the general WeldParams category with
                // WeldPropertyComparer, while the other rows in this region use
                // WeldIntermitanceParams. It is the flag the intermittence getters below check
                // before they read InterData.
                var setIsIntermittent = null as SetterDelegate;
                GetterDelegate getIsIntermittent = new GetterDelegate(GetWeldIsIntermittent);
                var isIntermittentValue = GetWeldIsIntermittent();
                PropertyData IsIntermittent = new PropertyData("Is Intermittent", Resources.WeldParamIsIntermittent, typeof(bool), Resources.WeldParams, Resources.EmptyHelp, isIntermittentValue, setIsIntermittent, getIsIntermittent, WeldPropertyComparer, Resources.WeldParamIsIntermittent);
        
                Properties.Add(IsIntermittent);
                DynamicPropertyList.AddPropertyAttribute(IsIntermittent, new ReadOnlyAttribute(true));
                SetterDelegate setIsAngular = SetWeldProperty(weldData, SetWeldIsAngular);
                GetterDelegate getIsAngular = new GetterDelegate(GetWeldIsAngular);
                var IsAngularValue = GetWeldIsAngular();
                PropertyData IsAAngular = new PropertyData("Is Angular", Resources.WeldParamIntermittentIsAngular, typeof(bool), Resources.WeldIntermitanceParams, Resources.EmptyHelp, IsAngularValue, setIsAngular, getIsAngular, WeldIntermittancePropertyComparer, Resources.WeldParamIntermittentIsAngular);
                Properties.Add(IsAAngular);
                DynamicPropertyList.AddPropertyAttribute(IsAAngular, new ReadOnlyAttribute(true));
                SetterDelegate setIsAtCenter = SetWeldProperty(weldData, SetWeldIsAtCenter);
                GetterDelegate getIsAtCenter = new GetterDelegate(GetWeldIsAtCenter);
                var IsAtCenterValue = GetWeldIsAtCenter();
                PropertyData IsAtCenter = new PropertyData("Is at Center", Resources.WeldParamIntermittentIsAtCenter, typeof(bool), Resources.WeldIntermitanceParams, Resources.EmptyHelp, IsAtCenterValue, setIsAtCenter, getIsAtCenter, WeldIntermittancePropertyComparer, Resources.WeldParamIntermittentIsAtCenter);
                Properties.Add(IsAtCenter);
                DynamicPropertyList.AddPropertyAttribute(IsAtCenter, new ReadOnlyAttribute(true));
                SetterDelegate setIntLength = SetWeldProperty(weldData, SetIntLength);
                GetterDelegate getIntLength = new GetterDelegate(GetWeldIntLength);
                var IntLengthValue = GetWeldIntLength();
                PropertyData IntLength = new PropertyData("Length", Resources.WeldParamIntermittentLength, typeof(double), Resources.WeldIntermitanceParams, Resources.EmptyHelp, IntLengthValue, setIntLength, getIntLength, WeldIntermittancePropertyComparer, Resources.WeldParamIntermittentLength);
                Properties.Add(IntLength);
                // Only this row and Number of Welds can become editable, and only when
                // IncubatorOptions.FilletWeldModifications is true. Both of their setters go
                // through session commands rather than parsing text.
                DynamicPropertyList.AddPropertyAttribute(IntLength, 
                    IncubatorOptions.FilletWeldModifications ?
                    new ReadOnlyAttribute( false) :
                    new ReadOnlyAttribute( true));
                SetterDelegate setPitch = SetWeldProperty(weldData, SetPitch);
                GetterDelegate getPitch = new GetterDelegate(GetWeldPitch);
                var pitchValue = GetWeldPitch();
                PropertyData Pitch = new PropertyData("Pitch", Resources.WeldParamIntermittentPitch, typeof(double), Resources.WeldIntermitanceParams, Resources.EmptyHelp, pitchValue, setPitch, getPitch, WeldIntermittancePropertyComparer, Resources.WeldParamIntermittentPitch);
                Properties.Add(Pitch);
                DynamicPropertyList.AddPropertyAttribute(Pitch, new ReadOnlyAttribute(true));
                SetterDelegate setNWelds = SetWeldProperty(weldData, SetNumberOfElements);
                GetterDelegate getNWelds = new GetterDelegate(GetWeldNWelds);
                PropertyData NWelds = new PropertyData("Number of Welds", Resources.WeldParamIntermittentNWelds, typeof(int), Resources.WeldIntermitanceParams, Resources.EmptyHelp, GetWeldNWelds(), setNWelds, getNWelds, WeldIntermittancePropertyComparer, Resources.WeldParamIntermittentNWelds);
                Properties.Add(NWelds);
                DynamicPropertyList.AddPropertyAttribute(NWelds, 
                    IncubatorOptions.FilletWeldModifications ?
                    new ReadOnlyAttribute(false) :
                    new ReadOnlyAttribute(true));
                // Ends the loop after the first weld (see the note at the top of the loop).
                break;
            }

                #endregion

            // Sorting runs after all rows exist. Each row carries its own comparer, so the final
            // order depends on the category rules and the ranks in GetOrder.
            Sort();
}

        /// <summary>
        /// Builds a fresh proxy over the targets still returned by GetLiveTargets and carries over
        /// the ModifiesDocument flag. It returns null when no target is left, so callers must
        /// handle a null result.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<IWeldObject> liveTargets = GetLiveTargets();
            if (liveTargets.Count == 0)
                return null;

            return (new WeldPropertiesProxy(liveTargets, ModifiesDocument));
        }

        #endregion

        #region Debug

        protected override void AddDebugProperties()
        {
            base.AddDebugProperties();
        }
        #endregion

        #region Attributes

    private class WeldDefiningParameterTypeConverter : MappedEnumConverter
        {
        }
        #endregion

        #region Helpers
        /// <summary>
        /// These delegate types let single-value setters on the parameter objects, such as SetSize1
        /// or SetNumberOfSides, be passed as method groups to ParseD and ParseI.
        /// </summary>
        private delegate object GetFilletWeldPropertyDelegate(IWeldObject weldData);

        private delegate void SetB(bool val);

        private delegate void SetD(double val);

        /// <summary>
        /// This is the signature every per-weld setter below follows: the edited value first, then
        /// the weld it applies to. SetWeldProperty calls it once for each live target.
        /// </summary>
        private delegate void SetFilletWeldPropertyDelegate(object value, IWeldObject weldData);

        private delegate void SetI(int val);

        /// <summary>
        /// Writes to set only when str parses as an int and, if onlyPositive is true, is at least
        /// 1. For example, "0" with onlyPositive returns false, and a null str also returns false.
        /// In every failing case the target keeps its old value.
        /// </summary>
        private static bool ParseAndSet(ref int set, string str, bool onlyPositive)
        {
            int tmp;
            if (!int.TryParse(str, out tmp))
                return false;
            if (onlyPositive && tmp < 1)
                return false;
            set = tmp;
            return true;
        }

        /// <summary>
        /// double.TryParse without a format provider follows the current culture, so whether "2,5"
        /// or "2.5" parses depends on the user's locale. A failed parse leaves set unchanged.
        /// </summary>
        private static bool ParseAndSet(ref double set, string str)
        {
            double tmp;
            if (!double.TryParse(str, out tmp))
                return false;
            set = tmp;
            return true;
        }

        /// <summary>
        /// Calls setter only after a successful parse. Callers pass value as string, so a value
        /// that is not a string arrives as null, fails the parse, and nothing is set.
        /// </summary>
        private static bool ParseD(SetD setter, string str)
        {
            double tmp;
            if (!double.TryParse(str, out tmp))
                return false;
            setter(tmp);
            return true;
        }

        /// <summary>
        /// Same as ParseD for integers. For example, "3" calls setter(3), while "3.0" or null
        /// returns false without calling it.
        /// </summary>
        private static bool ParseI(SetI setter, string str)
        {
            int tmp;
            if (!int.TryParse(str, out tmp))
                return false;
            setter(tmp);
            return true;
        }

        /// <summary>
        /// bool.TryParse accepts "true" or "false" in any letter case and rejects forms such as
        /// "1", and the target keeps its old value on rejection.
        /// </summary>
        private static bool ParseAndSet(ref bool set, string str)
        {
            bool tmp;
            if (!bool.TryParse(str, out tmp))
                return false;
            set = tmp;
            return true;
        }

        /// <summary>
        /// Splits on whether each row belongs to WeldParams. When neither row does, their names are
        /// compared as strings. When exactly one does, the comparison is between a name and the
        /// category string. When both do, the result is the difference of their GetOrder ranks. For
        /// example, Name (0) against Weld Type (1) gives -1, so Name sorts first.
        /// </summary>
        private static int WeldPropertyComparer(object first, object second)
        {
            var firstTag = first as PropertyData;
            var secondTag = second as PropertyData;
            if (!firstTag.CategoryAttribute.Equals(Resources.WeldParams)
                && !secondTag.CategoryAttribute.Equals(Resources.WeldParams))
                return firstTag.Name.CompareTo(secondTag.Name);
            if (firstTag.CategoryAttribute.Equals(Resources.WeldParams)
                && !secondTag.CategoryAttribute.Equals(Resources.WeldParams))
                return Resources.WeldParams.CompareTo(secondTag.Name);
            if (!firstTag.CategoryAttribute.Equals(Resources.WeldParams)
                && secondTag.CategoryAttribute.Equals(Resources.WeldParams))
                return firstTag.Name.CompareTo(Resources.WeldParams);
            // Names that GetOrder does not know rank 99, so for example a known rank of 8 minus 99
            // gives -91 and the unknown row goes after every ranked row. Two unknown rows compare
            // as equal here.
            int firstIndex = GetOrder(firstTag.Name);
            int secondIndex = GetOrder(secondTag.Name);
            return firstIndex - secondIndex;

        }
        /// <summary>
        /// Follows the same four-way split as WeldPropertyComparer, keyed on FilletWeldParams.
        /// Within the category, Trajectory Length (6) comes before Number of Sides (7).
        /// </summary>
        private static int FilletWeldPropertyComparer(object first, object second)
        {
            var firstTag = first as PropertyData;
            var secondTag = second as PropertyData;
            if (!firstTag.CategoryAttribute.Equals(Resources.FilletWeldParams)
                && !secondTag.CategoryAttribute.Equals(Resources.FilletWeldParams))
                return firstTag.Name.CompareTo(secondTag.Name);
            if (firstTag.CategoryAttribute.Equals(Resources.FilletWeldParams)
                && !secondTag.CategoryAttribute.Equals(Resources.FilletWeldParams))
                return Resources.WeldParams.CompareTo(secondTag.Name);
            if (!firstTag.CategoryAttribute.Equals(Resources.FilletWeldParams)
                && secondTag.CategoryAttribute.Equals(Resources.FilletWeldParams))
                return firstTag.Name.CompareTo(Resources.FilletWeldParams);
            int firstIndex = GetOrder(firstTag.Name);
            int secondIndex = GetOrder(secondTag.Name);
            return firstIndex - secondIndex;

        }
        /// <summary>
        /// Follows the same four-way split, keyed on WeldIntermitanceParams. Within it, for
        /// example, Is Angular (14) against Pitch (19) gives -5, so Is Angular is listed before
        /// Pitch.
        /// </summary>
        private static int WeldIntermittancePropertyComparer(object first, object second)
        {
            var firstTag = first as PropertyData;
            var secondTag = second as PropertyData;
            if (!firstTag.CategoryAttribute.Equals(Resources.WeldIntermitanceParams)
                && !secondTag.CategoryAttribute.Equals(Resources.WeldIntermitanceParams))
                return firstTag.Name.CompareTo(secondTag.Name);
            if (firstTag.CategoryAttribute.Equals(Resources.WeldIntermitanceParams)
                && !secondTag.CategoryAttribute.Equals(Resources.WeldIntermitanceParams))
                return Resources.WeldParams.CompareTo(secondTag.Name);
            if (!firstTag.CategoryAttribute.Equals(Resources.WeldIntermitanceParams)
                && secondTag.CategoryAttribute.Equals(Resources.WeldIntermitanceParams))
                return firstTag.Name.CompareTo(Resources.WeldIntermitanceParams);
            int firstIndex = GetOrder(firstTag.Name);
            int secondIndex = GetOrder(secondTag.Name);
            return firstIndex - secondIndex;

        }
        /// <summary>
        /// Maps a row name to its rank, and lower ranks sort earlier. The checks run from the
        /// highest rank down and the first match wins. For example, the Size 1 resource string
        /// returns 8 and Size 2 returns 9.
        /// </summary>
        private static int GetOrder(string name)
        {
            if (name.Equals(Resources.Increment))
                return 21;
            if (name.Equals(Resources.WeldParamNumberOfWires))
                return 20;
            if (name.Equals(Resources.WeldParamIntermittentPitch))
                return 19;
            if (name.Equals(Resources.WeldParamIntermittentLength))
                return 18;
            if (name.Equals(Resources.WeldParamIntermittentNWelds))
                return 17;
            if (name.Equals(Resources.WeldParamIntermittentIsAtCenter))
                return 16;
            if (name.Equals(Resources.WeldParamIntermittentIsAtCenter))
                return 15;
            if (name.Equals(Resources.WeldParamIntermittentIsAngular))
                return 14;
            if (name.Equals(Resources.WeldParamIsIntermittent))
                return 13;
            if (name.Equals(Resources.WeldParamTime))
                return 12;
            if (name.Equals(Resources.WeldParamMass))
                return 11;
            if (name.Equals(Resources.WeldParamVolume))
                return 10;
            if (name.Equals(Resources.WeldParamSize2))
                return 9;
            if (name.Equals(Resources.WeldParamSize1))
                return 8;
            if (name.Equals(Resources.FilletWeldParamNumberOfSides))
                return 7;
            if (name.Equals(Resources.FilletWeldParamTrajectoryLength))
                return 6;
            if (name.Equals(Resources.WeldParamRodLength))
                return 5;
            if (name.Equals(Resources.WeldParamLength))
                return 4;
            if (name.Equals(Resources.WeldParamSequenceId))
                return 3;
            if (name.Equals(Resources.FilletWeldParamAllAround))
                return 2;
            if (name.Equals(Resources.WeldParamType))
                return 1;
            if (name.Equals(Resources.WeldDisplayName))
                return 0;
            return 99; // Sort everything unassigned at the end.
        }

        /// <summary>
        /// Returns a SetterDelegate that writes the value to every live target of the panel.
        /// </summary>
        private SetterDelegate SetWeldProperty(IWeldObject filletWeld, SetFilletWeldPropertyDelegate setter)
        {
            // The returned closure captures this proxy rather than a target list, and it fetches
            // the live targets each time an edit is applied, not when the row is built. Targets
            // are visited one by one in the order GetLiveTargets returns them.
            return obj =>
            {
                foreach (IWeldObject weld in GetLiveTargets())
                    setter(obj, weld);
            };
        }
        /// <summary>
        /// Unboxes value with a direct int cast, so a boxed value of any other type throws
        /// InvalidCastException. When the weld already has that number of welds the method returns
        /// early and no command is sent. Otherwise the change goes through
        /// Session.Current.ExecuteCommand.
        /// </summary>
        private void SetNumberOfElements(object value, IWeldObject filletWeld)
        {
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            var num = (int)value;
            if (filletWeld.Parameters.InterData.NumberOfWelds == num)
                return;

            Session.Current.ExecuteCommand(SetFilletWeldNumberOfElementsCommand.Create(filletWeld, num));
        }
        /// <summary>
        /// Returns null for a weld that is not intermittent, so a selection that mixes intermittent
        /// and continuous welds feeds null into GetCommonValueInLiveTargets for some targets.
        /// </summary>
        private object GetWeldNWelds()
        {
            return GetCommonValueInLiveTargets(delegate (IWeldObject filletWeld)
            {
                if (filletWeld.Parameters.IsIntermittent)
                    return filletWeld.Parameters.InterData.NumberOfWelds;
                return null;
            });
        }
        /// <summary>
        /// Writes Pitch directly into InterData through a ref parse, without a command, and only
        /// when value is text that parses as a double.
        /// </summary>
        private void SetPitch(object value, IWeldObject filletWeld)
        {
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            var data = filletWeld.Parameters.InterData;
            ParseAndSet(ref data.Pitch, value as string);
        }
        private object GetWeldPitch()
        {
            return GetCommonValueInLiveTargets(delegate (IWeldObject filletWeld)
            {
                if (filletWeld.Parameters.IsIntermittent)
                    return filletWeld.Parameters.InterData.Pitch;
                return null;
            });
        }
        /// <summary>
        /// The early return uses a tolerance instead of exact equality. For example, if the current
        /// length is 10 and the new value differs by less than Accuracy.LengthAccuracy, no command
        /// is sent. The direct cast requires value to be a boxed double.
        /// </summary>
        private void SetIntLength(object value, IWeldObject filletWeld)
        {
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            WeldIntermittentData data = filletWeld.Parameters.InterData;
            var num = (double)value;
            if (Math.Abs(filletWeld.Parameters.InterData.Length - num) < Accuracy.LengthAccuracy)
                return;
            Session.Current.ExecuteCommand(SetFilletWeldIntDataLengthCommand.Create(filletWeld, num));
        }
        private object GetWeldIntLength()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                if (filletWeld.Parameters.IsIntermittent)
                    return filletWeld.Parameters.InterData.Length;
                return null;
            });
        }
        /// <summary>
        /// Sets IsAtCenter from text through the bool parse. Input that does not parse, or that is
        /// not a string, leaves the flag as it was.
        /// </summary>
        private void SetWeldIsAtCenter(object  value, IWeldObject weldData)
        {
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            var data = weldData.Parameters.InterData;
            ParseAndSet(ref data.IsAtCenter, value as string);
        }
        /// <summary>
        /// Like the other intermittence getters, returns null for welds that are not intermittent,
        /// so the InterData fields are only reported for intermittent welds.
        /// </summary>
        private object GetWeldIsAtCenter()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                if (filletWeld.Parameters.IsIntermittent)
                    return filletWeld.Parameters.InterData.IsAtCenter;
                return null;
            });
        }
        private void SetWeldIsAngular(object value, IWeldObject filletWeld)
        {
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            var data = filletWeld.Parameters.InterData;
            ParseAndSet(ref data.IsAngular, value as string);
        }
        private object GetWeldIsAngular()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                if (filletWeld.Parameters.IsIntermittent)
                    return filletWeld.Parameters.InterData.IsAngular;
                return null;
            });
        }
        /// <summary>
        /// Unlike the intermittence getters, this returns a bool for every weld, so the Is
        /// Intermittent row always has a value for each target.
        /// </summary>
        private object GetWeldIsIntermittent()
        {
            return GetCommonValueInLiveTargets(delegate (IWeldObject filletWeld)
            {
                return filletWeld.Parameters.IsIntermittent;
            });
        }
        /// <summary>
        /// Welds whose Parameters is not FilletWeldData are skipped without any error. For fillet
        /// welds, the text is parsed as an int and passed to the parameter object's
        /// SetNumberOfSides.
        /// </summary>
        private void SetFilletWeldNumberOfSides(object value, IWeldObject filletWeld)
        {
            if (!(filletWeld.Parameters is FilletWeldData)) return;
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            ParseI((filletWeld.Parameters as FilletWeldData).SetNumberOfSides, value as string);
        }
        private object GetFilletWeldNumberOfSides()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                if (!(filletWeld.Parameters is FilletWeldData))
                    return null;
                return (filletWeld.Parameters as FilletWeldData).NumberOfSides;
            });
        }
        /// <summary>
        /// Sets the trajectory length on fillet welds only, from text parsed as a double. Other
        /// weld types and text that does not parse leave it unchanged.
        /// </summary>
        private void SetFilletWeldTrajectoryLength(object value, IWeldObject filletWeld)
        {
            if (!(filletWeld.Parameters is FilletWeldData)) return;
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            ParseD((filletWeld.Parameters as FilletWeldData).SetTrajectoryLength, value as string);
        }
        private object GetFilletWeldTrajectoryLength()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                if (!(filletWeld.Parameters  is FilletWeldData))
                    return null;
                return (filletWeld.Parameters as FilletWeldData).TrajectoryLength;
            }
            );
        }
        /// <summary>
        /// Unlike the size and length setters, this applies to any weld type, because SetTime is
        /// called on Parameters without a FilletWeldData check.
        /// </summary>
        private void SetWeldTime(object value, IWeldObject filletWeld)
        {
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            ParseD(filletWeld.Parameters.SetTime, value as string);
        }
        private object GetWeldTime()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Parameters.Time;
            });
        }
        private object GetWeldVolume()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Parameters.Volume;
            });
        }
        /// <summary>
        /// The getter reads Size2 from every weld's Parameters, but this setter only reaches fillet
        /// welds. Other weld types keep their value after an edit.
        /// </summary>
        private void SetWeldSize2(object value, IWeldObject filletWeld)
        {
            if (!(filletWeld.Parameters is FilletWeldData)) return;
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            ParseD((filletWeld.Parameters as FilletWeldData).SetSize2, value as string);
        }
        private object GetWeldParamSize2()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Parameters.Size2;
            });
        }
        private void SetWeldSize1(object value, IWeldObject filletWeld)
        {
            if (!(filletWeld.Parameters is FilletWeldData)) return;
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            ParseD((filletWeld.Parameters as FilletWeldData).SetSize1, value as string);
        }
        private object GetWeldParamSize1()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Parameters.Size1;
            });
        }
        /// <summary>
        /// Name, sequence, type, mass and volume are read for every weld with no type or
        /// intermittence check, so these rows have a value for each target.
        /// </summary>
        private object GetWeldName()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Parameters.DisplayName;
            });
        }
        private object GetWeldSequence()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Parameters.SequenceId;
            });
        }
        /// <summary>
        /// Sets the rod length on fillet welds only, from text parsed as a double. Text that does
        /// not parse leaves it unchanged.
        /// </summary>
        private void SetWeldRodLength(object value, IWeldObject filletWeld)
        {
            if (!(filletWeld.Parameters is FilletWeldData)) return;
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            ParseD((filletWeld.Parameters as FilletWeldData).SetRodLength, value as string);
        }
        private object GetWeldRodLength()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Parameters.RodLength;
            });
        }
        /// <summary>
        /// Follows the same guarded pattern as the other fillet setters: it checks for
        /// FilletWeldData, parses the text as a double, and calls SetLength only when the parse
        /// succeeds.
        /// </summary>
        private void SetWeldLength(object value, IWeldObject filletWeld)
        {
            if (!(filletWeld.Parameters is FilletWeldData)) return;
            var recordCommands = Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            ParseD((filletWeld.Parameters as FilletWeldData).SetLength, value as string);
        }
        private object GetWeldLength()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Parameters.Length;
            });
        }
        private object GetWeldType()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Parameters.Type;
            });
        }
        private object GetWeldMass()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Parameters.Mass;
            });
        }
        /// <summary>
        /// The value comes from the weld's geometry, as the count of Geometry.Wires, rather than
        /// from its Parameters.
        /// </summary>
        private object GetWeldNumberOfWires()
        {
            return GetCommonValueInLiveTargets(delegate(IWeldObject filletWeld)
            {
                return filletWeld.Geometry.Wires.Count;
            });
        }

        #endregion
    }
}
