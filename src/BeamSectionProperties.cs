/*
 * Builds the property-grid rows that show and edit the section properties of one or more beam
 * profile aspects together. AddBeamSectionProperties adds a customization toggle row and ten value
 * rows. Each row gets a getter closure from GetBeamProperty and a setter closure from
 * SetBeamProperty, and all of them share one materialized array of aspects. Getters format each
 * aspect's value in the current units raised to the quantity's power, and show it only when every
 * aspect agrees. Setters parse the entered text into a new BeamProperties built from the aspect's
 * BeamProperties and store it as CustomBeamProperties, buffering a script command first while
 * recording is on. The converter classes at the end map beam enum values to display strings.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using OblaLio.Application;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using OblaLio.Properties;
    using OblaLio.UserInterface;

    /// <summary>
    /// Holds no state of its own. Every closure it returns captures the aspects and units it was
    /// given, and reads or writes them again on each call.
    /// </summary>
    public static class BeamSectionProperties
    {
        /// <summary>
        /// Reads one quantity from a BeamProperties and returns it as a display object, here always
        /// a string formatted in the given units.
        /// </summary>
        public delegate object GetBeamPropertyDelegate(BeamProperties beamProperties, IUnits units);

        /// <summary>
        /// Callback that Parse invokes with the parsed number. It is invoked only when parsing and
        /// the sign check both succeed.
        /// </summary>
        public delegate void Set(double value);

        /// <summary>
        /// Applies an edited grid value to one BeamProperties, using units to interpret the text.
        /// </summary>
        public delegate void SetBeamPropertyDelegate(object value, BeamProperties beamProperties, IUnits units);

        /// <summary>
        /// This group of properties returns localized captions from Resources, one per section
        /// quantity. Each call reads the resource again.
        /// </summary>
        public static string BeamShearCenterY
        {
            get { return Resources.BeamShearCenterY; }
        }

        public static string BeamShearCenterX
        {
            get { return Resources.BeamShearCenterX; }
        }

        public static string BeamTorsionalConstantString
        {
            get { return Resources.BeamTorsionalConstant; }
        }

        public static string BeamIxyString
        {
            get { return Resources.BeamIxy; }
        }

        public static string BeamIyyString
        {
            get { return Resources.BeamIyy; }
        }

        public static string BeamIxxString
        {
            get { return Resources.BeamIxx; }
        }

        public static string BeamWarpingConstantString
        {
            get { return Resources.BeamWarpingConstant; }
        }

        public static string BeamCentroidYString
        {
            get { return Resources.BeamCentroidY; }
        }

        public static string BeamCentroidXString
        {
            get { return Resources.BeamCentroidX; }
        }

        public static string BeamCentroidString
        {
            get { return Resources.BeamCentroid; }
        }

        public static string BeamShearCenterString
        {
            get { return Resources.BeamShearCenter; }
        }

        public static string BeamProfileAreaString
        {
            get { return Resources.BeamProfileArea; }
        }

        /// <summary>
        /// JournalName of the customization toggle row. MakeCustomFirst recognizes that row only
        /// through this exact string, so changing it here also changes which row sorts first.
        /// </summary>
        private static string CustomJournaledName = "Custom Beam Properties";

        /// <summary>
        /// Comparison used by the toggle row's PropertyDataComparer. It puts the customization row
        /// ahead of every other row and falls back to PropertyData.CompareTo for all other pairs.
        /// For example, comparing the custom row with an "Area" row gives -1, and the reverse order
        /// gives 1.
        /// </summary>
        public static int MakeCustomFirst(object first, object second)
        {
            PropertyData firstData = first as PropertyData;
            PropertyData secondData = second as PropertyData;
            // If either argument is not a PropertyData, the two are treated as equal and no other
            // ordering is applied.
            if (firstData == null || secondData == null)
            {
                return 0;
            }

            bool isFirst = firstData.JournalName == CustomJournaledName;
            bool isSecond = secondData.JournalName == CustomJournaledName;

            // Two custom rows count as equal, which keeps the comparison consistent instead of
            // claiming each one is first.
            if (isFirst && isSecond)
            {
                return 0;
            }

            if (isFirst)
            {
                return -1;
            }

            if (isSecond)
            {
                return 1;
            }

            return firstData.CompareTo(secondData);
        }

        /// <summary>
        /// Appends one boolean toggle and ten string rows to properties, in the order Area,
        /// Centroid X/Y, Warping Constant, Ixx, Ixy, Iyy, Torsional Constant, Shear Center X/Y.
        /// Each row's value is read once here as its initial value, and the getter is also passed
        /// so the row can be refreshed later.
        /// </summary>
        public static void AddBeamSectionProperties(
            IList<PropertyData> properties,
            IEnumerable<BeamProfileAspect> aspects,
            IUnits units)
        {
            // Materializes the sequence once. Every closure built below enumerates aspects on each
            // call, so this gives them all the same fixed set and avoids running a deferred query
            // again each time.
            aspects = aspects.ToArray();
            // The toggle row's initial value comes from calling the getter immediately. That value
            // is true or false when all aspects agree and null when they differ, and
            // BooleanConverter turns it into text for the grid.
            PropertyData data = new PropertyData(
                CustomJournaledName,
                Resources.BeamPropertyCustomization,
                typeof(bool),
                Resources.BeamSectionPropertiesGroup,
                Resources.EmptyHelp,
                (Type)null,
                typeof(BooleanConverter),
                GetCustomBeamProperties(aspects)(),
                SetCustomBeamProperties(aspects),
                GetCustomBeamProperties(aspects),
                new PropertyDataComparer(MakeCustomFirst),
                false,
                Resources.BeamPropertyCustomization);

            properties.Add(data);
            // Each setter and getter pair below uses the same quantity-specific delegate pair, so
            // one row formats and parses a value with the same power of length and the same
            // negative-value rule.
            SetterDelegate setArea = SetBeamProperty(aspects, units, SetArea);
            SetterDelegate setCentroidX = SetBeamProperty(aspects, units, SetCentroidX);
            SetterDelegate setCentroidY = SetBeamProperty(aspects, units, SetCentroidY);
            SetterDelegate setWarping = SetBeamProperty(aspects, units, SetWarpingConstant);
            SetterDelegate setIXX = SetBeamProperty(aspects, units, SetIxx);
            SetterDelegate setIXY = SetBeamProperty(aspects, units, SetIxy);
            SetterDelegate setIYY = SetBeamProperty(aspects, units, SetIyy);
            SetterDelegate setTorsional = SetBeamProperty(aspects, units, SetTorsionalConstant);
            SetterDelegate setShearCenterX = SetBeamProperty(aspects, units, SetShearCenterX);
            SetterDelegate setShearCenterY = SetBeamProperty(aspects, units, SetShearCenterY);
            GetterDelegate getArea = GetBeamProperty(aspects, units, GetArea);
            GetterDelegate getCentroidX = GetBeamProperty(aspects, units, GetCentroidX);
            GetterDelegate getCentroidY = GetBeamProperty(aspects, units, GetCentroidY);
            GetterDelegate getWarping = GetBeamProperty(aspects, units, GetWarpingConstant);
            GetterDelegate getIXX = GetBeamProperty(aspects, units, GetIxx);
            GetterDelegate getIXY = GetBeamProperty(aspects, units, GetIxy);
            GetterDelegate getIYY = GetBeamProperty(aspects, units, GetIyy);
            GetterDelegate getTorsional = GetBeamProperty(aspects, units, GetTorsionalConstant);
            GetterDelegate getShearCenterX = GetBeamProperty(aspects, units, GetShearCenterX);
            GetterDelegate getShearCenterY = GetBeamProperty(aspects, units, GetShearCenterY);

            // Each value row has typeof(string) as its type. The text is produced by Format and
            // read back by Parse, so the unit suffix and scaling stay within this class.
            properties.Add(new PropertyData(
                                         "Area",
                                         Resources.BeamProfileArea,
                                         typeof(string),
                                         Resources.BeamSectionPropertiesGroup,
                                         Resources.EmptyHelp,
                                         getArea(),
                                         setArea,
                                         getArea,
                                         (PropertyDataComparer)null,
                                         Resources.BeamProfileArea));

            properties.Add(new PropertyData(
                                         "Centroid X",
                                         Resources.BeamCentroidX,
                                         typeof(string),
                                         Resources.BeamSectionPropertiesGroup,
                                         Resources.EmptyHelp,
                                         getCentroidX(),
                                         setCentroidX,
                                         getCentroidX,
                                         (PropertyDataComparer)null,
                                         Resources.BeamCentroidX));

            properties.Add(new PropertyData(
                                         "Centroid Y",
                                         Resources.BeamCentroidY,
                                         typeof(string),
                                         Resources.BeamSectionPropertiesGroup,
                                         Resources.EmptyHelp,
                                         getCentroidY(),
                                         setCentroidY,
                                         getCentroidY,
                                         (PropertyDataComparer)null,
                                         Resources.BeamCentroidY));

            properties.Add(new PropertyData(
                                         "Warping Constant",
                                         Resources.BeamWarpingConstant,
                                         typeof(string),
                                         Resources.BeamSectionPropertiesGroup,
                                         Resources.EmptyHelp,
                                         getWarping(),
                                         setWarping,
                                         getWarping,
                                         (PropertyDataComparer)null,
                                         Resources.BeamWarpingConstant));

            properties.Add(new PropertyData(
                                         "Ixx",
                                         Resources.BeamIxx,
                                         typeof(string),
                                         Resources.BeamSectionPropertiesGroup,
                                         Resources.EmptyHelp,
                                         getIXX(),
                                         setIXX,
                                         getIXX,
                                         (PropertyDataComparer)null,
                                         Resources.BeamIxx));

            properties.Add(new PropertyData(
                                         "Ixy",
                                         Resources.BeamIxy,
                                         typeof(string),
                                         Resources.BeamSectionPropertiesGroup,
                                         Resources.EmptyHelp,
                                         getIXY(),
                                         setIXY,
                                         getIXY,
                                         (PropertyDataComparer)null,
                                         Resources.BeamIxy));

            properties.Add(new PropertyData(
                                         "Iyy",
                                         Resources.BeamIyy,
                                         typeof(string),
                                         Resources.BeamSectionPropertiesGroup,
                                         Resources.EmptyHelp,
                                         getIYY(),
                                         setIYY,
                                         getIYY,
                                         (PropertyDataComparer)null,
                                         Resources.BeamIyy));

            properties.Add(new PropertyData(
                                         "Torsional Constant",
                                         Resources.BeamTorsionalConstant,
                                         typeof(string),
                                         Resources.BeamSectionPropertiesGroup,
                                         Resources.EmptyHelp,
                                         getTorsional(),
                                         setTorsional,
                                         getTorsional,
                                         (PropertyDataComparer)null,
                                         Resources.BeamTorsionalConstant));

            properties.Add(new PropertyData(
                                         "Shear Center X",
                                         Resources.BeamShearCenterX,
                                         typeof(string),
                                         Resources.BeamSectionPropertiesGroup,
                                         Resources.EmptyHelp,
                                         getShearCenterX(),
                                         setShearCenterX,
                                         getShearCenterX,
                                         (PropertyDataComparer)null,
                                         Resources.BeamShearCenterX));

            properties.Add(new PropertyData(
                                         "Shear Center Y",
                                         Resources.BeamShearCenterY,
                                         typeof(string),
                                         Resources.BeamSectionPropertiesGroup,
                                         Resources.EmptyHelp,
                                         getShearCenterY(),
                                         setShearCenterY,
                                         getShearCenterY,
                                         (PropertyDataComparer)null,
                                         Resources.BeamShearCenterY));
        }

        /// <summary>
        /// Returns a closure that evaluates getter for each aspect with non-null BeamProperties and
        /// returns the value they all share. If CollectionHelper.TryGetCommonValue reports no
        /// common value, the closure returns null, which leaves a multi-selection with differing
        /// values shown without a single value.
        /// </summary>
        public static GetterDelegate GetBeamProperty(
            IEnumerable<BeamProfileAspect> aspects,
            IUnits units,
            GetBeamPropertyDelegate getter)
        {
            return () =>
                       {
                           var values = new List<object>();
                           // Aspects without BeamProperties are skipped here, so they take no part
                           // in deciding the common value.
                           foreach (BeamProfileAspect profileAspect in aspects)
                           {
                               BeamProperties properties = profileAspect.BeamProperties;
                               if (properties != null)
                               {
                                   values.Add(getter(properties, units));
                               }
                           }

                           object value;
                           if (CollectionHelper.TryGetCommonValue(values, out value))
                           {
                               return value;
                           }

                           return null;
                       };
        }

        /// <summary>
        /// Returns a closure that applies the setter to every aspect that has BeamProperties. Any
        /// edit through a value row therefore marks those aspects as customized, because
        /// CustomBeamProperties is assigned.
        /// </summary>
        public static SetterDelegate SetBeamProperty(
            IEnumerable<BeamProfileAspect> aspects,
            IUnits units,
            SetBeamPropertyDelegate setter)
        {
            return obj =>
                       {
                           foreach (BeamProfileAspect profileAspect in aspects)
                           {
                               if (profileAspect.BeamProperties != null)
                               {
                                   // The setter writes into a new BeamProperties built from the
                                   // aspect's BeamProperties rather than into BeamProperties
                                   // itself. The result is then stored as CustomBeamProperties.
                                   BeamProperties beamProperties = new BeamProperties(profileAspect.BeamProperties);
                                   setter(obj, beamProperties, units);
                                   // The copy is assigned whether or not the setter changed it.
                                   profileAspect.CustomBeamProperties = beamProperties;
                               }
                           }
                       };
        }

        /// <summary>
        /// Returns a closure reporting whether aspects are customized, that is, whether
        /// CustomBeamProperties is non-null. It gives true or false when all aspects agree and null
        /// when they are mixed. Unlike GetBeamProperty, it counts every aspect, including those
        /// whose BeamProperties is null.
        /// </summary>
        public static GetterDelegate GetCustomBeamProperties(IEnumerable<BeamProfileAspect> aspects)
        {
            return () =>
                       {
                           var values = new List<bool>();
                           foreach (BeamProfileAspect profileAspect in aspects)
                           {
                               values.Add(profileAspect.CustomBeamProperties != null);
                           }

                           bool value;
                           if (CollectionHelper.TryGetCommonValue(values, out value))
                           {
                               return value;
                           }

                           return null;
                       };
        }

        /// <summary>
        /// Returns the toggle row's setter. Turning the toggle on sets every aspect's
        /// CustomBeamProperties from its current BeamProperties, and turning it off clears
        /// CustomBeamProperties to null.
        /// </summary>
        public static SetterDelegate SetCustomBeamProperties(IEnumerable<BeamProfileAspect> aspects)
        {
            return obj =>
                       {
                           // The value is unboxed straight to bool, so anything other than a boxed
                           // bool throws here before any aspect is touched.
                           bool custom = (bool)obj;
                           foreach (BeamProfileAspect profileAspect in aspects)
                           {
                               if (custom)
                               {
                                   // This assigns BeamProperties directly, without the
                                   // BeamProperties copy constructor that SetBeamProperty uses. An
                                   // aspect whose BeamProperties is null therefore gets null and
                                   // still reads as not customized.
                                   profileAspect.CustomBeamProperties = profileAspect.BeamProperties;
                               }
                               else
                               {
                                   profileAspect.CustomBeamProperties = null;
                               }
                           }
                       };
        }

        /// <summary>
        /// Parses str as a quantity of length raised to power, in the given units. set is called
        /// only when parsing succeeds and the sign rule holds. The result reports success, but the
        /// setters in this class ignore it, so bad input simply leaves the target unchanged.
        /// </summary>
        private static bool Parse(Set set, string str, int power, IUnits units, bool allowNegative)
        {
            double value;
            if (!Length.ParsePowerofLength(str, units, power, out value))
            {
                return false;
            }

            // Negative values are rejected only below -Accuracy.DoubleAccuracy. Tiny negative
            // values from rounding still pass when allowNegative is false.
            if (!allowNegative && value < -Accuracy.DoubleAccuracy)
            {
                return false;
            }

            set(value);
            return true;
        }

        /// <summary>
        /// Formats value as a length quantity of the given power. For example, power 4 makes the
        /// units describe length to the fourth, as Ixx needs. The negative-capable options are
        /// chosen only for quantities that may be signed.
        /// </summary>
        public static string Format(double value, int power, IUnits units, bool allowNegative)
        {
            Length.FormatOptions options = Length.FormatOptions.Default;
            if (allowNegative)
            {
                options = Length.FormatOptions.DefaultAllowNegative;
            }

            // RaiseToPower is applied to the object returned by CreateLocalCopy, not to units
            // itself.
            return Length.Format(
                value,
                (IUnits)units.CreateLocalCopy().RaiseToPower(power),
                options,
                false,
                true,
                null,
                true,
                true,
                false);
        }

        /// <summary>
        /// Area is a squared length and must not be negative. When script recording is on, a
        /// command with the value divided by LengthFactor twice is buffered before parsing runs.
        /// For example, a value of 5 with LengthFactor 1000 is recorded as 5 / 1000 / 1000 =
        /// 0.000005.
        /// </summary>
        private static void SetArea(object value, BeamProperties beamProperties, IUnits units)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter =
                    new SetBeamProfileAreaCommandInitializer(
                        Convert.ToDouble(value) / units.LengthFactor / units.LengthFactor);
            }

            // value arrives as the grid's text. A value that is not a string becomes null here and
            // is handed to Length.ParsePowerofLength that way.
            Parse(
                v => { beamProperties.Area = v; },
                value as string,
                2,
                units,
                false);
        }

        /// <summary>
        /// Centroid X is a plain length that may be negative. The recorded command leaves its Y
        /// argument null, so the command carries only the X coordinate.
        /// </summary>
        private static void SetCentroidX(object value, BeamProperties beamProperties, IUnits units)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter =
                    new SetBeamProfileCentroidCommandInitializer(
                        Convert.ToDouble(value) / units.LengthFactor,
                        null);
            }

            Parse(
                v => { beamProperties.CentroidX = v; },
                value as string,
                1,
                units,
                true);
        }

        /// <summary>
        /// Mirrors SetCentroidX with the arguments swapped. X is null and Y carries the value
        /// divided by LengthFactor once.
        /// </summary>
        private static void SetCentroidY(object value, BeamProperties beamProperties, IUnits units)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter =
                    new SetBeamProfileCentroidCommandInitializer(
                        null,
                        Convert.ToDouble(value) / units.LengthFactor);
            }

            Parse(
                v => { beamProperties.CentroidY = v; },
                value as string,
                1,
                units,
                true);
        }

        /// <summary>
        /// The warping constant is length to the sixth, so both the recorded value and Parse use
        /// power 6. For example, LengthFactor 10 divides the recorded value by 10^6.
        /// </summary>
        private static void SetWarpingConstant(object value, BeamProperties beamProperties, IUnits units)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter =
                    new SetBeamProfileWarpingConstantCommandInitializer(
                        Convert.ToDouble(value) / Math.Pow(units.LengthFactor, 6));
            }

            Parse(
                v => { beamProperties.WarpingConstant = v; },
                value as string,
                6,
                units,
                true);
        }

        /// <summary>
        /// Ixx is length to the fourth and must not be negative. The moment-of-inertia command
        /// takes three slots in the order Ixx, Ixy, Iyy, and only the first is filled here.
        /// </summary>
        private static void SetIxx(object value, BeamProperties beamProperties, IUnits units)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter =
                    new SetBeamProfileMomentOfInertiaCommandInitializer(
                        Convert.ToDouble(value) / Math.Pow(units.LengthFactor, 4),
                        null,
                        null);
            }

            Parse(
                v => { beamProperties.Ixx = v; },
                value as string,
                4,
                units,
                false);
        }

        /// <summary>
        /// Ixy fills the middle slot of the moment-of-inertia command. Unlike Ixx and Iyy, it
        /// accepts negative values.
        /// </summary>
        private static void SetIxy(object value, BeamProperties beamProperties, IUnits units)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter =
                    new SetBeamProfileMomentOfInertiaCommandInitializer(
                        null,
                        Convert.ToDouble(value) / Math.Pow(units.LengthFactor, 4),
                        null);
            }

            Parse(
                v => { beamProperties.Ixy = v; },
                value as string,
                4,
                units,
                true);
        }

        /// <summary>
        /// Iyy fills the last slot of the moment-of-inertia command and, like Ixx, rejects negative
        /// values.
        /// </summary>
        private static void SetIyy(object value, BeamProperties beamProperties, IUnits units)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter =
                    new SetBeamProfileMomentOfInertiaCommandInitializer(
                        null,
                        null,
                        Convert.ToDouble(value) / Math.Pow(units.LengthFactor, 4));
            }

            Parse(
                v => { beamProperties.Iyy = v; },
                value as string,
                4,
                units,
                false);
        }

        /// <summary>
        /// The torsional constant is scaled as length to the fourth, the same as the moments of
        /// inertia, but it passes allowNegative as true.
        /// </summary>
        private static void SetTorsionalConstant(object value, BeamProperties beamProperties, IUnits units)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter =
                    new SetBeamProfileTorsionalConstantCommandInitializer(
                        Convert.ToDouble(value) / Math.Pow(units.LengthFactor, 4));
            }

            Parse(
                v => { beamProperties.TorsionalConstant = v; },
                value as string,
                4,
                units,
                true);
        }

        /// <summary>
        /// Shear center X is a signed length. Its command leaves the Y slot null, in the same way
        /// the centroid commands do.
        /// </summary>
        private static void SetShearCenterX(object value, BeamProperties beamProperties, IUnits units)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter =
                    new SetBeamProfileShearCenterCommandInitializer(
                        Convert.ToDouble(value) / units.LengthFactor,
                        null);
            }

            Parse(
                v => { beamProperties.ShearCenterX = v; },
                value as string,
                1,
                units,
                true);
        }

        /// <summary>
        /// Sets only the Y coordinate of the shear center. The X slot of the recorded command stays
        /// null.
        /// </summary>
        private static void SetShearCenterY(object value, BeamProperties beamProperties, IUnits units)
        {
            if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.BufferScripter =
                    new SetBeamProfileShearCenterCommandInitializer(
                        null,
                        Convert.ToDouble(value) / units.LengthFactor);
            }

            Parse(
                v => { beamProperties.ShearCenterY = v; },
                value as string,
                1,
                units,
                true);
        }

        /// <summary>
        /// Each getter from here down formats one field with the same power and sign rule as its
        /// matching setter, so text shown in the grid can be parsed back unchanged. Area uses power
        /// 2 and rejects negatives.
        /// </summary>
        public static object GetArea(BeamProperties beamProperties, IUnits units)
        {
            return Format(beamProperties.Area, 2, units, false);
        }

        public static object GetCentroidX(BeamProperties beamProperties, IUnits units)
        {
            return Format(beamProperties.CentroidX, 1, units, true);
        }

        public static object GetCentroidY(BeamProperties beamProperties, IUnits units)
        {
            return Format(beamProperties.CentroidY, 1, units, true);
        }

        public static object GetWarpingConstant(BeamProperties beamProperties, IUnits units)
        {
            // Power 6 matches SetWarpingConstant, and negative values are formatted with the
            // signed options.
            return Format(beamProperties.WarpingConstant, 6, units, true);
        }

        public static object GetIxx(BeamProperties beamProperties, IUnits units)
        {
            // Ixx and Iyy use the unsigned options, which matches the setters that reject negative
            // values for them.
            return Format(beamProperties.Ixx, 4, units, false);
        }

        public static object GetIxy(BeamProperties beamProperties, IUnits units)
        {
            // Ixy uses the signed options because a product of inertia may take either sign, and
            // its setter accepts negatives.
            return Format(beamProperties.Ixy, 4, units, true);
        }

        public static object GetIyy(BeamProperties beamProperties, IUnits units)
        {
            return Format(beamProperties.Iyy, 4, units, false);
        }

        public static object GetTorsionalConstant(BeamProperties beamProperties, IUnits units)
        {
            return Format(beamProperties.TorsionalConstant, 4, units, true);
        }

        public static object GetShearCenterX(BeamProperties beamProperties, IUnits units)
        {
            return Format(beamProperties.ShearCenterX, 1, units, true);
        }

        public static object GetShearCenterY(BeamProperties beamProperties, IUnits units)
        {
            return Format(beamProperties.ShearCenterY, 1, units, true);
        }
    }

    /// <summary>
    /// Maps each SectionAnchor value to a localized caption for drop-downs. SectionAnchor.Custom is
    /// shown with the BeamLocation caption rather than a caption of its own.
    /// </summary>
    class BeamSectionAnchorTypeConverter : MappedEnumConverter
    {
        public BeamSectionAnchorTypeConverter()
        {
            AddMapping(SectionAnchor.AreaCentroid, Resources.BeamAreaCentroid);
            AddMapping(SectionAnchor.ShearCenter, Resources.BeamShearCenter);
            AddMapping(SectionAnchor.Custom, Resources.BeamLocation);
        }
    }

    /// <summary>
    /// Maps all six BeamType values listed here to localized captions. A BeamType value not listed
    /// gets no mapping from this constructor.
    /// </summary>
    class BeamTypeConverter : MappedEnumConverter
    {
        public BeamTypeConverter()
        {
            AddMapping(BeamType.Beam, Resources.BeamTypeBeam);
            AddMapping(BeamType.Cable, Resources.BeamTypeCable);
            AddMapping(BeamType.Spring, Resources.BeamTypeSpring);
            AddMapping(BeamType.Truss, Resources.BeamTypeTruss);
            AddMapping(BeamType.Pipe, Resources.BeamTypePipe);
            AddMapping(BeamType.ThermalFluid, Resources.BeamTypeThermalFluid);
        }
    }

    /// <summary>
    /// Adds no members and relies entirely on ValidValuesStringConverter. It exists as a separate
    /// type that can be named as a converter.
    /// </summary>
    class BeamProfileStringConverter : ValidValuesStringConverter
    {
    }
}
