/*
 * Reads sheet-metal junction, relief, bend and form properties from a selection and turns them
 * into single display strings, and applies edited values back as model commands. Each getter maps
 * every item to a nullable value through TryGetCommonValue, optionally with a length or angle
 * tolerance comparator, and formats it with the given units; items that yield no value come back
 * as null. Each setter parses the text once up front, returns without running anything if parsing
 * fails, and then runs one command per matching junction through the session against the active
 * window. Many readers first go to the master of an occurrence, so they read definition data
 * rather than instance data.
 */
using System;
using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.Geometry;
using OblaLio.AddInLibrary;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Numeric;
using Sc = OblaLio.Geometry.Constructors;
using OblaLio.UserInterface;
using OblaLio.Modeler.Wrappers;
using OblaLio.Properties;
using OblaLio.SheetMetal.Features;

#pragma warning disable 1591 // Missing documentation

namespace OblaLio
{
    public static class SheetMetalPropertiesHelper
    {
        #region Sheet Metal Compare Values

        /// <summary>
        /// Checks if the 2 values are within the position accuracy.
        /// If both values are null then assumes values are the same
        /// Otherwise if only 1 of the value is null then returns false
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool LengthValueComparator( double? a, double? b )
        {
            // Nullable equality covers both the "both null" case and an exact match before any
            // arithmetic. For example, null and null give true, and 2.0 and 2.0 give true here.
            if( a == b )
                return true;

            // Reached only when the two values differ, so one null against a number, such as null
            // and 0.0, is treated as different rather than as zero.
            if( !a.HasValue || !b.HasValue )
                return false;

            // Values whose difference is within the length tolerance count as equal. This lets
            // tiny modeling noise in otherwise identical bends still produce one shared value.
            return Math.Abs( a.Value - b.Value ) <= Accuracy.LengthAccuracy;
        }


        /// <summary>
        /// Checks if the 2 values are within the angle accuracy.
        /// If both values are null then assumes values are the same
        /// Otherwise if one of the value is null then returns false
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        static bool AngleValueComparator( double? a, double? b )
        {
            // Same null rules as LengthValueComparator, but the tolerance is angular, for use with
            // radian values such as bend arc angles.
            if( a == b )
                return true; 

            if( !a.HasValue || !b.HasValue )
                return false;

            // Two angles whose difference is within Accuracy.AngleAccuracy are treated as the same
            // angle.
            return Math.Abs( a.Value - b.Value ) <= Accuracy.AngleAccuracy;
        }

        #endregion


        #region Sheet Metal Junction Type

        /// <summary>
        /// Junction properties are shown only when every evaluation resolves to a junction of one
        /// shared type. A mixed selection or any non-junction evaluation gives a null type and so
        /// false.
        /// </summary>
        public static bool ShowSheetMetalJunctionProperties( ICollection<IEvaluation> evals )
        {
            SheetMetalJunctionType? jType = GetCommonJunctionType( evals );
            if( jType == null )
                return false;

            return true;
        }

        /// <summary>
        /// The behavior is looked up from each evaluation's parent part. A common value exists only
        /// when all parts agree, and null is returned when they do not.
        /// </summary>
        public static ISheetMetalBehavior GetCommonSheetMetalBehavior( ICollection<IEvaluation> evals )
        {
            ISheetMetalBehavior result;
            // Only a successful TryGetCommonValue makes result meaningful; on failure the method
            // returns null itself rather than relying on the out value.
            if( !evals.TryGetCommonValue( eval => SheetMetalBehavior.GetBehavior( eval.GetParent<IPart>() ), out result ) )
                return null;

            return result;
        }

        /// <summary>
        /// Returns the junction type only when it is shared by all evaluations. An evaluation that
        /// is not a junction maps to null inside the selector.
        /// </summary>
        public static SheetMetalJunctionType? GetCommonJunctionType( ICollection<IEvaluation> evals )
        {
            SheetMetalJunctionType? result;
            if( !evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( eval, out bend ) )
                    return null;

                return bend.Type;
            }, out result ) )

                return null;

            return result;
        }

        /// <summary>
        /// Each evaluation is handled on its own. An existing junction is modified in place, and
        /// any other evaluation gets a new junction created from it, each through its own command
        /// execution.
        /// </summary>
        public static void SetJunctionType( ISession session, ICollection<IEvaluation> evals, SheetMetalJunctionType junctionType, SheetMetalBendReliefType bendReliefType  )
        {
            foreach( var eval in evals )
            {
                // A fresh options object and PullResults are built on every pass, so no result
                // state carries over from one evaluation's command to the next.
                GeometryCommandOptions options = new GeometryCommandOptions( true, true, true );
                OblaLio.Commands.PullResults pullResults = new OblaLio.Commands.PullResults();

                ISheetMetalJunction bend;
                // Branches on whether the evaluation already is a junction. Only then is there a
                // bend whose first edge can identify it to the modify command.
                if( ( SheetMetalHelper.TryGetJunction( eval, out bend ) ) )
                {
                    // The modify command receives the junction and one nominal edge taken from its
                    // first edge, together with the requested junction and relief types.
                    OblaLio.Commands.SheetMetal.ModifySheetMetalJunctionCommand cmd =
                    new ModifySheetMetalJunctionCommand(
                        InteractionWindow.ActiveWindow.RootContext, options, CollectionHelper.Create( bend ),
                        CollectionHelper.Create( bend.FirstEdge.GetOneNominalEdge() ), junctionType, bendReliefType, pullResults );

                    session.ExecuteCommand( cmd );
                }

                else
                {
                    // Creating a new junction reads the user's default sheet-metal settings, so
                    // whether 2D corners are created depends on that setting at call time.
                    SheetMetalSettings settings = UserSettings.Default.SheetMetalSettings;
                    OblaLio.Commands.SheetMetal.CreateSheetMetalJunctionCommand cmd =
                   new CreateSheetMetalJunctionCommand( InteractionWindow.ActiveWindow.RootContext, options,
                       CollectionHelper.Create( eval ), junctionType, bendReliefType, pullResults, settings.Create2DCorners, false );

                    session.ExecuteCommand( cmd );

                }
            }
        }
        #endregion

        #region Sheet Metal Bend Relief

        /// <summary>
        /// Returns the relief type only if every relief has the same one. The cast to a nullable
        /// type is needed so the selector and the out value share one type.
        /// </summary>
        public static SheetMetalBendReliefType? GetCommonBendReliefType( ICollection<ISheetMetalBendRelief> reliefs )
        {
            SheetMetalBendReliefType? result;
            if( !reliefs.TryGetCommonValue( relief => ( SheetMetalBendReliefType? ) relief.Type, out result ) )
                return null;

            return result;
        }

        /// <summary>
        /// For evaluations, the relief type comes from the junction through SheetMetalHelper. Any
        /// non-junction evaluation yields null.
        /// </summary>
        public static SheetMetalBendReliefType? GetCommonBendReliefType( ICollection<IEvaluation> evals )
        {
            SheetMetalBendReliefType? result;
            if( !evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( eval, out bend ) )
                    return null;

                return ( SheetMetalBendReliefType? ) SheetMetalHelper.GetBendReliefType( bend );

            }, out result ) )

                return null;

            return result;
        }

        /// <summary>
        /// Evaluations that are not junctions are skipped silently. Each junction gets its own
        /// relief command, carrying relief info built from the requested type only.
        /// </summary>
        public static void SetBendReliefType( ISession session, ICollection<IEvaluation> evals, SheetMetalBendReliefType reliefType )
        {
            foreach( var eval in evals )
            {
                ISheetMetalJunction bend;
                if( SheetMetalHelper.TryGetJunction( eval, out bend ) )
                {
                    SheetMetalBendReliefInfo reliefInfo = SheetMetalBendReliefInfo.Create( reliefType );

                    ModifySheetMetalBendReliefCommand command = new ModifySheetMetalBendReliefCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), reliefInfo );
                    session.ExecuteCommand( command );
                }
            }
        }

        #endregion

        #region Relief Radius

        /// <summary>
        /// The radius is read per junction. A value is formatted only when all junctions agree
        /// within the length tolerance. Math.Abs means a stored -2 and a stored 2 both display as
        /// the magnitude 2.
        /// </summary>
        public static string GetCommonBendReliefRadius( IHasUnits context, ICollection<IEvaluation> evals )
        {
            double? value;
            // The boolean result is not checked here. Only a value that HasValue after the call is
            // formatted, and otherwise the method returns null.
            evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( eval, out bend ) )
                    return null;

                return SheetMetalHelper.GetBendReliefRadius( bend );

            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), context );
        }

        /// <summary>
        /// Same as the evaluation overload, but it reads Radius directly from relief objects
        /// instead of going through a junction.
        /// </summary>
        public static string GetCommonBendReliefRadius( IHasUnits context, ICollection<ISheetMetalBendRelief> reliefs )
        {
            double? value;
            reliefs.TryGetCommonValue( relief => relief.Radius, LengthValueComparator, out value );
            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), context );
        }

        /// <summary>
        /// Text that TryParseLengthArgument rejects ends the call before any command runs, so a bad
        /// entry changes nothing.
        /// </summary>
        public static void SetBendReliefRadius( ISession session, IHasUnits context, ICollection<IEvaluation> evals, string value )
        {
            double radius;
            if( !ModifySheetMetalPropertiesCommand.TryParseLengthArgument( context, value, out radius ) )
                return;

            foreach( var eval in evals )
            {
                ISheetMetalJunction bend;
                if( SheetMetalHelper.TryGetJunction( eval, out bend ) )
                {
                    // The relief info is created with a null type, and only its Radius is filled
                    // in. The command is therefore given the radius alone and no relief type.
                    SheetMetalBendReliefInfo reliefInfo = SheetMetalBendReliefInfo.Create( null );
                    reliefInfo.Radius = radius;

                    ModifySheetMetalBendReliefCommand command = new ModifySheetMetalBendReliefCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), reliefInfo );
                    session.ExecuteCommand( command );
                }
            }
        }

        #endregion

        #region Relief Depth

        /// <summary>
        /// Same pattern as the radius getter, applied to relief depth. It ignores non-junction
        /// evaluations by mapping them to null and shows the magnitude only.
        /// </summary>
        public static string GetCommonBendReliefDepth( IHasUnits context, ICollection<IEvaluation> evals )
        {
            double? value;
            evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( eval, out bend ) )
                    return null;

                return SheetMetalHelper.GetBendReliefDepth( bend );

            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), context );
        }

        /// <summary>
        /// Reads ReliefDepth straight from each relief and formats the common value as a magnitude.
        /// </summary>
        public static string GetCommonBendReliefDepth( IHasUnits context, ICollection<ISheetMetalBendRelief> reliefs )
        {
            double? value;
            reliefs.TryGetCommonValue( relief => relief.ReliefDepth, LengthValueComparator, out value );
            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), context );
        }

        /// <summary>
        /// Parses once, then sends a depth-only relief info to each junction. Invalid text aborts
        /// the whole call before any command runs.
        /// </summary>
        public static void SetBendReliefDepth( ISession session, IHasUnits context, ICollection<IEvaluation> evals, string value )
        {
            double depth;
            if( !ModifySheetMetalPropertiesCommand.TryParseLengthArgument( context, value, out depth ) )
                return;

            foreach( var eval in evals )
            {
                ISheetMetalJunction bend;
                if( SheetMetalHelper.TryGetJunction( eval, out bend ) )
                {
                    SheetMetalBendReliefInfo reliefInfo = SheetMetalBendReliefInfo.Create( null );
                    // Only Depth is set on an info created with a null type, mirroring how
                    // SetBendReliefRadius sets only Radius.
                    reliefInfo.Depth = ( double? ) depth;

                    ModifySheetMetalBendReliefCommand command = new ModifySheetMetalBendReliefCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), reliefInfo );
                    session.ExecuteCommand( command );
                }
            }
        }


        #endregion

        #region Relief Width

        /// <summary>
        /// Reads relief width through each evaluation's junction. Non-junctions give null, and the
        /// common value is formatted as a magnitude.
        /// </summary>
        public static string GetCommonBendReliefWidth( IHasUnits context, ICollection<IEvaluation> evals )
        {
            double? value;
            evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( eval, out bend ) )
                    return null;

                return SheetMetalHelper.GetBendReliefWidth( bend );

            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), context );
        }

        /// <summary>
        /// Null reliefs in the collection are mapped to null instead of being dereferenced. The
        /// common width is formatted without Math.Abs, unlike the other relief getters.
        /// </summary>
        public static string GetCommonBendReliefWidth( IHasUnits context, ICollection<ISheetMetalBendRelief> reliefs )
        {
            double? value;
            reliefs.TryGetCommonValue( relief => {

                if( relief == null )
                    return null;

                return ( double? )relief.Width;
            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Length.Format( value.Value, context );
        }

        /// <summary>
        /// Width is applied only to junctions that actually have a relief. Junctions of type
        /// NoRelief are passed over.
        /// </summary>
        public static void SetBendReliefWidth( ISession session, IHasUnits context, ICollection<IEvaluation> evals, string value )
        {
            double width;
            if( !ModifySheetMetalPropertiesCommand.TryParseLengthArgument( context, value, out width ) )
                return;

            foreach( var eval in evals )
            {
                ISheetMetalJunction bend;
                if( SheetMetalHelper.TryGetJunction( eval, out bend ) )
                {
                    // The current relief type is checked first so that a width is never pushed
                    // onto a bend that has no relief.
                    SheetMetalBendReliefType type = SheetMetalHelper.GetBendReliefType( bend );
                    if( type == SheetMetalBendReliefType.NoRelief )
                        continue;

                    SheetMetalBendReliefInfo reliefInfo = SheetMetalBendReliefInfo.Create( null );
                    reliefInfo.Width = ( double? ) width;

                    ModifySheetMetalBendReliefCommand command = new ModifySheetMetalBendReliefCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), reliefInfo );
                    session.ExecuteCommand( command );
                }
            }
        }

        #endregion

        #region Bend Step

        /// <summary>
        /// The text must parse as an int to continue. Null, empty or non-numeric input returns with
        /// no commands. Any integer int.TryParse accepts, including 0 or a negative, is passed on.
        /// </summary>
        public static void SetSheetMetalBendSteps( ISession session, IHasUnits context, ICollection<ISheetMetalJunction> junctions, string value )
        {
            int? bendSteps = null;
            int n;
            if( !string.IsNullOrEmpty( value ) && int.TryParse( value, out n ) )
                bendSteps = n;

            if( bendSteps == null )
                return;

            foreach( var junction in junctions )
            {
                // The bend-radius command is given a null radius and only the step count, so this
                // call sends steps without a radius value.
                ModifySheetMetalBendRadiusCommand command = new ModifySheetMetalBendRadiusCommand( InteractionWindow.ActiveWindow,
                    CollectionHelper.Create( junction ), null, bendSteps );

                session.ExecuteCommand( command );
            }
        }

        /// <summary>
        /// Same parsing and command as the junction overload. Evaluations are first resolved to
        /// junctions, and the ones that are not junctions are skipped.
        /// </summary>
        public static void SetSheetMetalBendSteps( ISession session, IHasUnits context, ICollection<IEvaluation> evals, string value )
        {
            int? bendSteps = null;
            int n;
            if( !string.IsNullOrEmpty( value ) && int.TryParse( value, out n ) )
                bendSteps = n;

            if( bendSteps == null )
                return;

            foreach( var eval in evals )
            {
                ISheetMetalJunction bend;
                if( SheetMetalHelper.TryGetJunction( eval, out bend ) )
                {
                    ModifySheetMetalBendRadiusCommand command = new ModifySheetMetalBendRadiusCommand( InteractionWindow.ActiveWindow,
                        CollectionHelper.Create( bend ), null, bendSteps );

                    session.ExecuteCommand( command );

                }
            }
        }

        /// <summary>
        /// An empty BendSteps collection is reported as 1 step. For example, one junction with 0
        /// steps and another with 1 step both map to 1 and give the common value "1".
        /// </summary>
        public static string GetCommonBendSteps( IHasUnits context, ICollection<ISheetMetalJunction> junctions )
        {
            int? value;
            // Null junctions map to null instead of throwing. This uses the overload without a
            // comparator, so step counts must match exactly.
            junctions.TryGetCommonValue( junction => junction == null ? null : ( int? ) ( junction.BendSteps.Count > 0 ? junction.BendSteps.Count : 1 ), out value );
            if( value == null )
                return null;

            return value.Value.ToString();
        }

        /// <summary>
        /// Evaluation version of the step count. Non-junctions give null, and an empty BendSteps
        /// list still counts as one step.
        /// </summary>
        public static string GetCommonBendSteps( IHasUnits context, ICollection<IEvaluation> evals )
        {
            int? value;
            evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( eval, out bend ) )
                    return null;

                return ( int? ) ( bend.BendSteps.Count > 0 ? bend.BendSteps.Count : 1 );

            }, out value );

            if( value == null )
                return null;

            return value.Value.ToString();
        }


        #endregion

        #region Bend Allowance

        /// <summary>
        /// Shows the override allowance when one is set on a bend. Otherwise it shows the computed
        /// allowance, and a failed computation gives null for that bend. The master of each
        /// evaluation is resolved before looking up the junction.
        /// </summary>
        public static string GetCommonBendAllowance( IHasUnits context, ICollection<IEvaluation> evals )
        {
            double? value;
            evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( Occurrence.GetMaster( eval ), out bend ) )
                    return null;

                double? o = bend.OverrideBendAllowance;
                if( o.HasValue == false )
                {
                    double ba;
                    double deduction;
                    // The deduction from TryComputeBendAllowance is not used here; only the
                    // allowance is returned.
                    if( SheetMetalBendGeometry.TryComputeBendAllowance( bend, out ba, out deduction ) )
                        return ( double? ) ba;
                    else return null;
                }

                return bend.OverrideBendAllowance;

            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), context );
        }

        /// <summary>
        /// For junctions, the override is read from the occurrence passed in, while the computed
        /// allowance uses its master. Agreement within the length tolerance is required across all
        /// bends.
        /// </summary>
        public static string GetCommonBendAllowance( IHasUnits context, ICollection<ISheetMetalJunction> bends )
        {
            double? value;
            bends.TryGetCommonValue( bend => {

                double? o = bend.OverrideBendAllowance;
                if( o.HasValue == false )
                {
                    double ba;
                    double deduction;
                    if( SheetMetalBendGeometry.TryComputeBendAllowance( Occurrence.GetMaster( bend ), out ba, out deduction ) )
                        return ( double? ) ba;
                    else return null;
                }

                return bend.OverrideBendAllowance;

            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), context );
        }

        /// <summary>
        /// Empty text becomes null and is handed to the command as is. Text that is present but
        /// fails to parse returns without changing anything.
        /// </summary>
        public static void SetBendAllowance( ISession session, IHasUnits context, ICollection<IEvaluation> evals, string value )
        {
            double? d;
            if( string.IsNullOrEmpty( value ) )
                d = null;
            else if( !ModifySheetMetalBendAllowanceCommand.TryParseLengthArgument( context, value, out d ) )
                return;

            foreach( var eval in evals )
            {

                ISheetMetalJunction bend;
                if( SheetMetalHelper.TryGetJunction( eval, out bend ) )
                {
                    var command = new ModifySheetMetalBendAllowanceCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), d );
                    session.ExecuteCommand( command );
                }
            }
        }
        #endregion

        #region Bend Angle

        /// <summary>
        /// A null context falls back to Units.Default. The arc angle is computed on each bend's
        /// master, compared with the angle tolerance, and formatted as a magnitude.
        /// </summary>
        public static string GetCommonBendArcAngle( IHasUnits context, ICollection<ISheetMetalJunction> bends )
        {
            IUnits units = context == null ? Units.Default : context.Units;
            double? value;
            bends.TryGetCommonValue( bend => {

                double o;
                if( SheetMetalBendGeometry.TryComputeBendArcAngle( Occurrence.GetMaster( bend ), out o ) )
                    return ( double? ) o;
                else return null;

            }, AngleValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Angle.Format( Math.Abs( value.Value ), units );
        }

        #endregion

        #region Overlap Proportion
        
        /// <summary>
        /// Gets the common overlap proportion shared by all provided junctions as a formatted string.
        /// </summary>
        /// <param name="partialOverlapJunctions">A collection of ISheetMetalJunction instances of type PartialOverlap.</param>
        /// <returns></returns>
        public static string GetCommonOverlapProportion( ICollection<ISheetMetalJunction> partialOverlapJunctions )
        {
            double? value;
            // The proportion is compared with the length tolerance, so proportions differing by no
            // more than Accuracy.LengthAccuracy count as the same.
            partialOverlapJunctions.TryGetCommonValue( partialOverlapJunction =>  {  return partialOverlapJunction.OverlapProportion;  }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            // Percentage.Format is used instead of Length, because the proportion is not a length.
            return Percentage.Format( value.Value );
        }

        #endregion

        #region Junction Gap
        /// <summary>
        /// Gets the common junction gap value between the junctions in the provided collection.
        /// </summary>
        /// <param name="junctions">A collection of sheet metal junction instances.</param>
        /// <returns>The common junction gap as a formatted string or <c>null</c> if there is no common junction gap.</returns>
        public static string GetCommonJunctionGap( IHasUnits context, ICollection<ISheetMetalJunction> junctions)
        {
            // For Overlap, PartialOverlap and Intersection junctions with no stored gap, a default
            // is derived from the part thickness. Other types report JunctionGap as stored, which
            // may be null.
            double? value;
            junctions.TryGetCommonValue( junction => {
                if(junction.Type == SheetMetalJunctionType.Overlap || junction.Type == SheetMetalJunctionType.PartialOverlap || junction.Type == SheetMetalJunctionType.Intersection)
                {
                    var gap = junction.JunctionGap;
                    if(gap == null)
                    {
                        // Without a behavior there is no thickness to derive a clearance from, so
                        // the junction contributes null.
                        var behavior = SheetMetalBehavior.GetBehavior(junction);
                        if(behavior == null)
                            return null;
                        // The fallback gap is the user-defined wall clearance for this behavior's
                        // thickness. Shared thickness across bends therefore gives a shared gap.
                        return ( double? ) SheetMetalHelper.GetUserDefinedWallClearance( behavior.Thickness );
                    }
                }
                return junction.JunctionGap;
            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;
            // The gap uses explicit format options, whose four arguments are passed as they stand.
            // It is formatted as a magnitude.
            Length.FormatOptions options = new Length.FormatOptions(false, false, true, 6) ;
            return Length.Format( Math.Abs( value.Value ), context, options );
        }

        #endregion


        #region Bend deduction

        /// <summary>
        /// Formats with DefaultAllowNegative and no Math.Abs, so the sign of a deduction is kept in
        /// the displayed text. Null input gives null.
        /// </summary>
        static string FormatDeductionValue( double? value, IHasUnits units )
        {
            if( !value.HasValue )
                return null;

            return Length.Format( value.Value, units, Length.FormatOptions.DefaultAllowNegative );
        }

        /// <summary>
        /// Null input and a master without a behavior both give null. If the bend has an override
        /// allowance, the deduction is derived from that override; otherwise the computed deduction
        /// is used. A failed computation falls through to null.
        /// </summary>
        static double? ComputeDeduction( ISheetMetalJunction bendOcc )
        {
            if( bendOcc == null )
                return null;

            // The deduction is computed on the master, so every occurrence of the same bend
            // reports the same value.
            ISheetMetalJunction bend = Occurrence.GetMaster( bendOcc );

            ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior( bend );
            if( behavior == null )
                return null;

            if( bend.OverrideBendAllowance != null )
            {
                double deduction;
                // If the override-based computation fails, the code does not fall back to the
                // computed path; it reaches the final null.
                if( SheetMetalJunctionHelper.TryComputeBendDeductionOverride( behavior, bend, bend.OverrideBendAllowance.Value, out deduction ) )
                    return ( double? ) deduction;
            }
            else
            {
                // Not overriding, use the computed bend deduction.
                double bendAllowance;
                double deduction;
                // The computed allowance is discarded; only the deduction from the same call is
                // returned.
                if( SheetMetalBendGeometry.TryComputeBendAllowance( bend, out bendAllowance, out deduction ) )
                    return ( double? ) deduction;
            }

            return null;
        }

        /// <summary>
        /// Only Curve junctions report a deduction. Any other junction type, or a non-junction
        /// evaluation, maps to null and so breaks the common value.
        /// </summary>
        public static string GetCommonBendDeduction( IHasUnits units, ICollection<IEvaluation> evals )
        {
            double? value;
            evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( Occurrence.GetMaster( eval ), out bend ) )
                    return null;

                if( bend.Type != SheetMetalJunctionType.Curve )
                    return null;

                return ComputeDeduction( bend );

            }, LengthValueComparator, out value );

            return FormatDeductionValue( value, units );
        }

        /// <summary>
        /// Passes ComputeDeduction directly as the selector. Null entries are handled inside it,
        /// and each bend is resolved to its master there.
        /// </summary>
        public static string GetCommonBendDeduction( IHasUnits units, ICollection<ISheetMetalJunction> bends )
        {
            double? value;
            bends.TryGetCommonValue( ComputeDeduction, LengthValueComparator, out value );

            return FormatDeductionValue( value, units );
        }

        /// <summary>
        /// Empty text is turned into null and sent to the command. Unparseable text returns with no
        /// commands. Non-junction evaluations are skipped.
        /// </summary>
        public static void SetBendDeduction( ISession session, IHasUnits context, ICollection<IEvaluation> evals, string value )
        {
            double? d;
            if( string.IsNullOrEmpty( value ) )
                d = null;
            else if( !ModifySheetMetalBendDeductionCommand.TryParseLengthArgument( context, value, out d ) )
                return;

            foreach( var eval in evals )
            {
                ISheetMetalJunction bend;
                if( SheetMetalHelper.TryGetJunction( eval, out bend ) )
                {
                    ModifySheetMetalBendDeductionCommand command = new ModifySheetMetalBendDeductionCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), d );
                    session.ExecuteCommand( command );
                }
            }
        }

        /// <summary>
        /// Same parsing as the evaluation overload. Here every item is already a junction, so each
        /// one gets a command without any filtering.
        /// </summary>
        public static void SetBendDeduction( ISession session, IHasUnits context, ICollection<ISheetMetalJunction> bends, string value )
        {
            double? d;
            if( string.IsNullOrEmpty( value ) )
                d = null;
            else if( !ModifySheetMetalBendDeductionCommand.TryParseLengthArgument( context, value, out d ) )
                return;

            foreach( var bend in bends )
            {
                ModifySheetMetalBendDeductionCommand command = new ModifySheetMetalBendDeductionCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), d );
                session.ExecuteCommand( command );
            }
        }
        #endregion

        #region Override Bend Allowance
        /// <summary>
        /// Returns the raw override value, unformatted, for callers that need the number. A bend
        /// without an override maps to null, so a mix of overridden and plain bends has no common
        /// value.
        /// </summary>
        public static double? GetCommonOverrideBendAllowance( IHasUnits context, ICollection<IEvaluation> evals )
        {
            double? value;
            evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( eval, out bend ) )
                    return null;

                return bend.OverrideBendAllowance;

            }, LengthValueComparator, out value );

            return value;
        }
        #endregion

        #region Override Bend deduction

        /// <summary>
        /// Shows a deduction only for bends that have an override allowance, derived from that
        /// override. Bends without an override, or whose computation fails, give null.
        /// </summary>
        public static double? GetCommonOverrideBendDeduction( IHasUnits context, ICollection<IEvaluation> evals )
        {
            double? value;
            evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( Occurrence.GetMaster( eval ), out bend ) )
                    return null;

                // The behavior is fetched before the override check and is passed as is to
                // TryComputeBendDeductionOverride, with no null check in this selector.
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior( bend );
                var o = bend.OverrideBendAllowance;
                if( !o.HasValue )
                    return null;

                double deduction;
                if( SheetMetalJunctionHelper.TryComputeBendDeductionOverride( behavior, bend, bend.OverrideBendAllowance.Value, out deduction ) )
                    return ( double? ) deduction;

                return null;

            }, LengthValueComparator, out value );

            return value;
        }

        /// <summary>
        /// Junction overload of the override deduction. Each occurrence is resolved to its master
        /// before its override and behavior are read.
        /// </summary>
        public static double? GetCommonOverrideBendDeduction( IHasUnits context, ICollection<ISheetMetalJunction> bends )
        {
            double? value;
            bends.TryGetCommonValue( bendOcc => {

                ISheetMetalJunction bend = Occurrence.GetMaster( bendOcc );

                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior( bend );
                var o = bend.OverrideBendAllowance;
                if( !o.HasValue )
                    return null;

                double deduction;
                if( SheetMetalJunctionHelper.TryComputeBendDeductionOverride( behavior, bend, bend.OverrideBendAllowance.Value, out deduction ) )
                    return ( double? ) deduction;

                return null;

            }, LengthValueComparator, out value );

            return value;
        }

        #endregion

        #region Complex Form

        /// <summary>
        /// Reads the OverrideBendAllowance parameter from each form, whatever the form type. Forms
        /// without that parameter give null, and the raw number is returned unformatted.
        /// </summary>
        public static double? GetCommonComplexFormOverrideBendAllowance( IHasUnits context, ICollection<ISheetMetalForm> forms )
        {
            double? value;
            forms.TryGetCommonValue( formOcc => {

                ISheetMetalObjectParameterValue param;
                // The parameter is cast to the numeric parameter interface to read its Value. This
                // assumes the override parameter is always numeric.
                if( formOcc.TryGetParameter( SheetMetalFormParameterType.OverrideBendAllowance, out param ) )
                    return ( ( double? ) ( ( ISheetMetalObjectNumericParameterValue ) param ).Value );

                else return null;

            }, LengthValueComparator, out value );

            return value;
        }

        /// <summary>
        /// A stored override on a complex flange form wins. Otherwise the allowance is computed
        /// from the part's behavior and the form's bend angle, and a missing part, behavior or
        /// angle gives null.
        /// </summary>
        public static string GetCommonComplexFormBendAllowance( IHasUnits units, ICollection<ISheetMetalForm> forms )
        {
            double? value;
            forms.TryGetCommonValue( formOcc => {

                if( formOcc.Type != SheetMetalFormType.ComplexFlangeForm )
                    return null;

                ISheetMetalObjectParameterValue param;
                if( formOcc.TryGetParameter( SheetMetalFormParameterType.OverrideBendAllowance, out param ) )
                    return ( ( double? ) ( ( ISheetMetalObjectNumericParameterValue ) param ).Value );

                // Both a part and its sheet-metal behavior are required to obtain the thickness
                // used in the computation below.
                IPart part = formOcc.Parent;
                if( part == null )
                    return null;

                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior( part );
                if( behavior == null )
                    return null;

                if( formOcc.TryGetParameter( SheetMetalFormParameterType.BendAngle, out param ) )
                {
                    double thickness = behavior.Thickness;
                    double angle = ( ( ISheetMetalObjectNumericParameterValue ) param ).Value;
                    double bendAllowance;
                    double bendDeduction;
                    // With no override, the allowance is computed from the form's bend angle and
                    // the part thickness. The Math.PI / 2 and null arguments are passed as they
                    // stand. Forms that are not ComplexFlangeForm contribute null.
                    if( SheetMetalBendGeometry.ComputeBendAllowance( behavior, Math.PI / 2, null, angle, thickness, out bendAllowance, out bendDeduction ) )
                        return ( double? ) bendAllowance;
                }

                return null;

            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), units );
        }
        #endregion

        #region Bend with Form Tool

        /// <summary>
        /// Reports the vee-die width stored on each bend's master, compared within the length
        /// tolerance and shown as a magnitude. Non-junction evaluations give null.
        /// </summary>
        public static string GetCommonVeeDieWidth( IHasUnits context, ICollection<IEvaluation> evals )
        {
            double? value;
            evals.TryGetCommonValue( delegate( IEvaluation occ )
            {
                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( Occurrence.GetMaster( occ ), out bend ) )
                    return null;

                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior( bend );
                return bend.VeeDieWidth;
            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), context );
        }

        /// <summary>
        /// Empty text sends null to the vee-die command, and unparseable text returns without
        /// running commands. Evaluations that are not junctions are skipped.
        /// </summary>
        public static void LegacySetVeeDieWidth( ISession session, IHasUnits context, ICollection<IEvaluation> evals, string value )
        {
            double? d;
            if( string.IsNullOrEmpty( value ) )
                d = null;
            else if( !ModifySheetMetalBendVeeDieWidthCommand.TryParseLengthArgument( context, value, out d ) )
                return;

            foreach( var eval in evals )
            {
                ISheetMetalJunction bend;
                if( SheetMetalHelper.TryGetJunction( eval, out bend ) )
                {
                    ModifySheetMetalBendVeeDieWidthCommand command = new ModifySheetMetalBendVeeDieWidthCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), d );
                    session.ExecuteCommand( command );
                }
            }
        }

        /// <summary>
        /// A value that Accuracy.LengthIsPositive rejects, such as 0 or -1, reports an error status
        /// and returns before any bend is touched.
        /// </summary>
        public static void SetVeeDieWidth( ISession session, IHasUnits context, ICollection<ISheetMetalJunction> bends, double value )
        {
            if( !Accuracy.LengthIsPositive( value ) )
            {
                // The error is reported against an empty evaluation collection, so it is not tied
                // to any particular bend.
                Session.Current.StatusQueue.ReportStatus( OblaLio.Properties.Resources.ErrorLengthValueMustBePositive, (ICollection<IEvaluation>) EmptyCollection<IEvaluation>.Default );
                return;
            }
            foreach( var bend in bends )
            {
                ModifySheetMetalBendVeeDieWidthCommand command = new ModifySheetMetalBendVeeDieWidthCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), value );
                session.ExecuteCommand( command );
            }
        }

        /// <summary>
        /// Runs the vee-die command with null for every bend in the collection.
        /// </summary>
        public static void ClearVeeDieWidth( ISession session, IHasUnits context, ICollection<ISheetMetalJunction> bends )
        {
            foreach( var bend in bends )
            {
                ModifySheetMetalBendVeeDieWidthCommand command = new ModifySheetMetalBendVeeDieWidthCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), null );
                session.ExecuteCommand( command );
            }
        }

        #endregion

        #region Bend Radius

        /// <summary>
        /// Reads the radius of each bend's inner face geometry. Bends whose inner face cannot be
        /// found, or whose surface has no radius, map to null.
        /// </summary>
        public static string GetCommonBendRadius( IHasUnits context, ICollection<IEvaluation> evals )
        {
            double? value;
            evals.TryGetCommonValue( eval => {

                ISheetMetalJunction bend;
                if( !SheetMetalHelper.TryGetJunction( Occurrence.GetMaster( eval ), out bend ) )
                    return null;

                INominalFace face;
                string _;
                if( !SheetMetalBendHelper.TryGetBendFace( SheetMetalBehavior.GetBehavior( bend ), bend,  SheetMetalBendHelper.BendFace.Inner, out face, out _ ) )
                    return null;

                // Only surfaces exposing IHasRadiusGeometry have a radius; any other surface type
                // returns null for that bend.
                IHasRadius radiusGeo = face.ModelerFace.GetGeometry<IHasRadiusGeometry>();
                if( radiusGeo == null )
                    return null;

                return radiusGeo.Radius;

            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), context );
        }

        /// <summary>
        /// Returns the smallest inner-face radius among the bends that have one. For radii 2, 1.5
        /// and 3 the result is 1.5. It returns false with minRadiusValue left at 0 when no bend
        /// yields a radius.
        /// </summary>
        public static bool GetMinBendRadius( IHasUnits context, ICollection<ISheetMetalJunction> bends, out double minRadiusValue )
        {
            minRadiusValue = 0;
            double? minRadius = null;
            foreach( var bendOcc in bends )
            {
                ISheetMetalJunction bend = Occurrence.GetMaster( bendOcc );
                INominalFace face;
                string _;
                if( SheetMetalBendHelper.TryGetBendFace( SheetMetalBehavior.GetBehavior( bend ), bend, SheetMetalBendHelper.BendFace.Inner, out face, out _ ) )
                {
                    IHasRadius radiusGeo = face.ModelerFace.GetGeometry<IHasRadiusGeometry>();
                    if( radiusGeo == null )
                        continue;
                    // The first radius found seeds the minimum. After that, a radius replaces the
                    // minimum only when it is strictly smaller.
                    if( minRadius == null )
                    {
                        minRadius = radiusGeo.Radius;
                        continue;
                    }
                    if( minRadius.Value > radiusGeo.Radius )
                        minRadius = radiusGeo.Radius;
                }
            }

            if( minRadius == null )
                return false;

            minRadiusValue = minRadius.Value;

            return true;
        }

        /// <summary>
        /// An empty collection gives false. A bend whose inner face cannot be found is skipped
        /// rather than counted against the result, and only a found face without radius geometry
        /// makes the result false.
        /// </summary>
        public static bool AllBendHasRadius( IHasUnits context, ICollection<ISheetMetalJunction> bends )
        {
            if( CollectionHelper.IsEmpty( bends ) )
                return false;

            foreach( var bendOcc in bends )
            {
                ISheetMetalJunction bend = Occurrence.GetMaster( bendOcc );
                INominalFace face;
                string _;
                if( SheetMetalBendHelper.TryGetBendFace( SheetMetalBehavior.GetBehavior( bend ), bend, SheetMetalBendHelper.BendFace.Inner, out face, out _ ) )
                {
                    IHasRadius radiusGeo = face.ModelerFace.GetGeometry<IHasRadiusGeometry>();
                    if( radiusGeo == null )
                        return false;
                }
            }

            return true;
        }


        /// <summary>
        /// An empty collection gives false. Any bend whose inner face has a radius that
        /// Accuracy.LengthIsPositive accepts makes the result false. Bends with no face or no
        /// radius geometry leave it true.
        /// </summary>
        public static bool NoBendHasRadius( IHasUnits context, ICollection<ISheetMetalJunction> bends )
        {

            if( CollectionHelper.IsEmpty( bends ) )
                return false;

            foreach( var bendOcc in bends )
            {
                ISheetMetalJunction bend = Occurrence.GetMaster( bendOcc );
                INominalFace face;
                string _;
                if( SheetMetalBendHelper.TryGetBendFace( SheetMetalBehavior.GetBehavior( bend ), bend, SheetMetalBendHelper.BendFace.Inner, out face, out _ ) )
                {
                    IHasRadius radiusGeo = face.ModelerFace.GetGeometry<IHasRadiusGeometry>();
                    if( radiusGeo != null && Accuracy.LengthIsPositive(radiusGeo.Radius) )
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Unlike the evaluation overload, this one reports the mid radius from SheetWrapper rather
        /// than the inner face's geometric radius. A bend without a behavior, an inner face or a
        /// mid radius maps to null.
        /// </summary>
        public static string GetCommonBendRadius( IHasUnits context, ICollection<ISheetMetalJunction> bends, bool bendRadiusErrorShown )
        {
            double? value;
            bends.TryGetCommonValue( bendOcc => {

                ISheetMetalJunction bend = Occurrence.GetMaster( bendOcc );
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior( bend );
                if( behavior == null )
                    return null;

                INominalFace face;
                string errorMessage;
                if( !SheetMetalBendHelper.TryGetBendFace( behavior, bend, SheetMetalBendHelper.BendFace.Inner, out face, out errorMessage ) )
                {
                    // When the caller asks for errors to be shown, the face lookup's message is
                    // reported once for each bend that fails, so several failing bends can queue
                    // several messages.
                    if( bendRadiusErrorShown && errorMessage != null )
                        Session.Current.StatusQueue.ReportStatus( errorMessage, StatusMessageType.Error );

                    return null;
                }

                double midRadius;
                if( !SheetWrapper.GetMidRadius( face.ModelerFace, out midRadius ) )
                    return null;

                return ( double? ) midRadius;

            }, LengthValueComparator, out value );

            if( !value.HasValue )
                return null;

            return Length.Format( Math.Abs( value.Value ), context );
        }

        /// <summary>
        /// Parses a single radius, then sends it to each junction with a null step count, so only
        /// the radius is given to the command. Invalid text returns before any command.
        /// </summary>
        public static void SetBendRadius( ISession session, IHasUnits context, ICollection<IEvaluation> evals, string value )
        {
            double radius;
            if( !ModifySheetMetalBendRadiusCommand.TryParseLengthArgument( context, value, out radius ) )
                return;

            foreach( var eval in evals )
            {

                ISheetMetalJunction bend;
                if( SheetMetalHelper.TryGetJunction( eval, out bend ) )
                {
                    var command = new ModifySheetMetalBendRadiusCommand( InteractionWindow.ActiveWindow, CollectionHelper.Create( bend ), ( double? ) radius, null );
                    session.ExecuteCommand( command );
                }
            }
        }

        /// <summary>
        /// True only when every bend's master is a Curve or a Crease junction. An empty collection
        /// gives false, and the first other type found stops the loop with false.
        /// </summary>
        public static bool AllJunctionsHaveBendProperties( ICollection<ISheetMetalJunction> bends )
        {
            if( CollectionHelper.IsEmpty( bends ) )
                return false;

            foreach( var bendOcc in bends )
            {
                ISheetMetalJunction bend = Occurrence.GetMaster( bendOcc );
                if( bend.Type != SheetMetalJunctionType.Curve && bend.Type != SheetMetalJunctionType.Crease )
                    return false;
            }

            return true;
        }

        #endregion
    }
}
