/*
 * Exposes mate settings for a selection of mating conditions, but only when exactly one condition
 * is selected. The choice of properties depends on its MatingConditionType. Getters and setters
 * work on the single stored condition. Reversal and offset edits go through
 * ComponentConstraintSolver, while the rotation flag is assigned directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Actions;
using System.ComponentModel;
using OblaLio.Model;
using OblaLio.Numeric;
using OblaLio.ComponentConstraintSolver;

namespace OblaLio
{
    public class MatingConditionPropertiesProxy : CommonPropertiesProxy<IMatingCondition>
    {
        private readonly ISession session;
        /// <summary>
        /// Set only when exactly one condition is passed. With any other count it stays null, but
        /// no properties are added either, so its accessors are never bound.
        /// </summary>
        private readonly IMatingCondition matingCondition;

        public MatingConditionPropertiesProxy( ISession session, ICollection<IMatingCondition> matingConditions, bool modifiesDocument )
            : base( matingConditions, modifiesDocument)
        {
            this.session = session;
            // An empty or multi-item selection ends construction here with an empty property list.
            if( matingConditions.Count != 1 )
                return;
            
            matingCondition = matingConditions.First();
            
            // Runs at most once, because of the break at the end of the loop body. For example, an
            // Angle condition gets Reversed and Reverse Rotation Direction, a Distance condition
            // gets Reversed and Offset, and other types get none.
            foreach( var c in matingConditions )
            {
                if( c.Type == MatingConditionType.Cylindrical
                    || c.Type == MatingConditionType.Planar
                    || c.Type == MatingConditionType.Angle
                    || c.Type == MatingConditionType.Distance
                    || c.Type == MatingConditionType.Coincident )
                {
                    Properties.Add( new PropertyData( "Reversed", OblaLio.Properties.Resources.MateReversed, typeof( bool ), OblaLio.Properties.Resources.MateGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof( BooleanConverter ), GetMateIsReversed(), new SetterDelegate( SetMateIsReversed ), new GetterDelegate( GetMateIsReversed ), null, false, OblaLio.Properties.Resources.ChangeMateIsReversed ) );
                }
                if( c.Type == MatingConditionType.Angle )
                {
                    Properties.Add( new PropertyData( "Reverse Rotation Direction", OblaLio.Properties.Resources.ChangeRotation, typeof( bool ), OblaLio.Properties.Resources.MateGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof( BooleanConverter ), GetMateRotationIsReversed(), new SetterDelegate( SetMateRotationIsReversed ), new GetterDelegate( GetMateRotationIsReversed ), null, false, OblaLio.Properties.Resources.ChangeMateIsReversed ) );
                }
                if( c.Type == MatingConditionType.Coincident || c.Type == MatingConditionType.Distance || c.Type == MatingConditionType.Planar )
                {
                    Properties.Add( new PropertyData( "Offset", OblaLio.Properties.Resources.Offset, typeof( string ), OblaLio.Properties.Resources.MateGroup, OblaLio.Properties.Resources.EmptyHelp, GetMateOffset(), new SetterDelegate( SetMateOffset ), new GetterDelegate( GetMateOffset ), null, OblaLio.Properties.Resources.ChangeMateOffset ) );
                }

                break;
            }
        }

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            var liveTargets = GetLiveTargets();
            if( liveTargets.Count == 0 )
                return null;
            else
                return new MatingConditionPropertiesProxy( session, liveTargets, ModifiesDocument );
        }

        private object GetMateIsReversed()
        {
            return matingCondition.IsReversed;
        }

        /// <summary>
        /// ReverseMate is called only when the requested flag differs from the current one, so
        /// re-setting the same value does nothing.
        /// </summary>
        private void SetMateIsReversed( object value )
        {
            if (matingCondition.IsReversed != (bool)value)
                ComponentConstraintSolver.ComponentConstraintSolver.ReverseMate(matingCondition, null);
        }

        private object GetMateRotationIsReversed()
        {
            return matingCondition.IsRotationDirectionReversed;
        }

        private void SetMateRotationIsReversed( object value )
        {
            matingCondition.IsRotationDirectionReversed = (bool)value;
        }

        /// <summary>
        /// Formats the stored offset in the current Units when offset info exists, and otherwise
        /// yields the integer 0.
        /// </summary>
        private object GetMateOffset()
        {
            var num = matingCondition.OffsetValueInfo;
            if (num != null)
                return num.Format(matingCondition.Offset, Units);
            return 0;
        }

        /// <summary>
        /// Does nothing when offset info is missing or the string fails to parse in the current
        /// Units. Otherwise the assignment runs inside the delegate passed to
        /// SetMatePropertyAndSolve.
        /// </summary>
        private void SetMateOffset(object offset)
        {
            var num = matingCondition.OffsetValueInfo;
            
            if (num != null)
            {
                double value;
                if (!num.TryParse((string)offset, Units, out value))
                {
                    return;
                }
                ComponentConstraintSolver.ComponentConstraintSolver.SetMatePropertyAndSolve(matingCondition, null, () =>
                {
                    matingCondition.Offset = value;
                },
                true);
            }
        }

        public override bool RequireSameOccurrence
        {
            get 
            {
                return false;
            }
        }
    }
}
