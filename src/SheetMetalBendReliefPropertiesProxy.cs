/*
 * Presents a selection of sheet metal bend reliefs as editable properties: one relief-type
 * property, plus one length property for each parameter type (radius, width and depth). Each
 * getter asks SheetMetalPropertiesHelper for a value common to the targets. Each setter parses the
 * text and drops lengths that are out of range. It then runs one ModifySheetMetalBendReliefCommand
 * per target, aimed at that target's master occurrence, through the session captured at
 * construction. The two converters turn a parameter type into the display name and the change text
 * used when each parameter property is registered.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotation;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Graphics;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Maps every bend relief parameter type to its localized display name;
    /// ConvertBendReliefParameterTypeToString uses it to label the parameter properties.
    /// </summary>
    internal class SheetMetalBendReliefParameterTypeConverter : MappedEnumConverter
    {
        public SheetMetalBendReliefParameterTypeConverter()
        {
            AddMapping(SheetMetalBendReliefParameterType.Radius, OblaLio.Properties.Resources.Radius);
            AddMapping(SheetMetalBendReliefParameterType.Width, OblaLio.Properties.Resources.SheetMetalBendReliefWidth);
            AddMapping(SheetMetalBendReliefParameterType.Depth, OblaLio.Properties.Resources.SheetMetalBendReliefDepth);
        }
    }

    /// <summary>
    /// Maps every bend relief parameter type to the localized text passed as the change description
    /// of that parameter's property.
    /// </summary>
    internal class SheetMetalBendReliefChangeParameterConverter : MappedEnumConverter
    {
        public SheetMetalBendReliefChangeParameterConverter()
        {
            AddMapping(SheetMetalBendReliefParameterType.Radius, OblaLio.Properties.Resources.ChangeRadius);
            AddMapping(SheetMetalBendReliefParameterType.Width, OblaLio.Properties.Resources.ChangeSheetMetalBendReliefWidth);
            AddMapping(SheetMetalBendReliefParameterType.Depth, OblaLio.Properties.Resources.ChangeSheetMetalBendReliefDepth);
        }
    }

    public sealed class SheetMetalBendReliefPropertiesProxy : BaseSheetMetalProxyWithParameters<ISheetMetalBendRelief, SheetMetalBendReliefParameterType>
    {
        /// <summary>
        /// Kept so the setters and SetParameter can run their modify commands, and so
        /// CreateRefreshedCopy can hand it to the new proxy.
        /// </summary>
        private readonly ISession session;

        public SheetMetalBendReliefPropertiesProxy(ISession session, ICollection<ISheetMetalBendRelief> reliefs, bool modifiesDocument)
            : base(reliefs, modifiesDocument)
        {
            this.session = session;

            // GetSheetMetalBendReliefType is passed twice: once called, which gives the value at
            // construction, and once as the getter delegate for later reads.
            // SetSheetMetalBendReliefType is the setter.
            PropertyData reliefType = new PropertyData("Bend Relief Type", OblaLio.Properties.Resources.SheetMetalBendReliefType, typeof(SheetMetalBendReliefType), OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp,
                null, typeof(SheetMetalBendReliefTypeConverter),
                GetSheetMetalBendReliefType(), SetSheetMetalBendReliefType, GetSheetMetalBendReliefType, null, false, OblaLio.Properties.Resources.ChangeSheetMetalBendReliefType);
            Properties.Add(reliefType);

            // Registers one property for every value of the parameter enum. Its label and change
            // text come from the two converters, and its initial value from the matching getter.
            // An enum value with no case in the three switches below would get a null setter, a
            // null getter and a null default.
            foreach (SheetMetalBendReliefParameterType param in Enum.GetValues(typeof(SheetMetalBendReliefParameterType)))
            {
                TryAddProperty(param, StringHelper.ConvertToInvariantString(param), ConvertBendReliefParameterTypeToString(param),
                    OblaLio.Properties.Resources.SheetMetalGroup, GetSheetMetalBendReliefDefaultValue(param), ConvertBendReliefSetterDelegate(param),
                    ConvertBendReliefGetterDelegate(param), null, ConvertBendReliefChangeParameterToString(param));
            }
        }

        /// <summary>
        /// Builds a new proxy over only the targets that are still live. It returns null when none
        /// remain, so callers must handle a null result.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<ISheetMetalBendRelief> liveTargets = GetLiveTargets();
            return liveTargets.Count == 0 ? null : new SheetMetalBendReliefPropertiesProxy(session, liveTargets, ModifiesDocument);
        }

        /// <summary>
        /// A new converter is created on each call, and the constructor calls this once per
        /// parameter type.
        /// </summary>
        private static String ConvertBendReliefChangeParameterToString(SheetMetalBendReliefParameterType value)
        {
            SheetMetalBendReliefChangeParameterConverter converter = new SheetMetalBendReliefChangeParameterConverter();
            return converter.ConvertToString(value);
        }

        private static String ConvertBendReliefParameterTypeToString(SheetMetalBendReliefParameterType value)
        {
            SheetMetalBendReliefParameterTypeConverter converter = new SheetMetalBendReliefParameterTypeConverter();
            return converter.ConvertToString(value); 
        }

        /// <summary>
        /// Picks the setter for a parameter type. Any type not listed returns null.
        /// </summary>
        private SetterDelegate ConvertBendReliefSetterDelegate(SheetMetalBendReliefParameterType paramType)
        {
            SetterDelegate value = null;
            switch (paramType)
            {
                case SheetMetalBendReliefParameterType.Radius:
                    value = SetSheetMetalBendReliefRadius;
                    break;
                case SheetMetalBendReliefParameterType.Depth:
                    value = SetSheetMetalBendReliefDepth;
                    break;
                case SheetMetalBendReliefParameterType.Width:
                    value = SetSheetMetalBendReliefWidth;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Picks the getter for a parameter type. Any type not listed returns null.
        /// </summary>
        private GetterDelegate ConvertBendReliefGetterDelegate(SheetMetalBendReliefParameterType paramType)
        {
            GetterDelegate value = null;
            switch (paramType)
            {
                case SheetMetalBendReliefParameterType.Radius:
                    value = GetSheetMetalBendReliefRadius;
                    break;
                case SheetMetalBendReliefParameterType.Depth:
                    value = GetSheetMetalBendReliefDepth;
                    break;
                case SheetMetalBendReliefParameterType.Width:
                    value = GetSheetMetalBendReliefWidth;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Applies a text value to one relief. Text that Length.Parse cannot read in the proxy's
        /// Units returns at once, and no command is run.
        /// </summary>
        protected override void SetParameter(SheetMetalBendReliefParameterType paramType, ISheetMetalBendRelief eval, string value)
        {
            double length;
            if (!Length.Parse(value, Units, out length))
            {
                return;
            }
            // The info is seeded from the relief's current type, so the command keeps that type
            // and changes only the chosen field.
            SheetMetalBendReliefInfo info = SheetMetalBendReliefInfo.Create(eval.Type);
            switch (paramType)
            {
                case SheetMetalBendReliefParameterType.Radius:
                    // Radius and width must be strictly positive, but depth only needs to be
                    // non-negative. For example, a length of 0 is accepted as a depth and rejected
                    // as a radius.
                    if (Accuracy.LengthIsPositive(length))
                    {
                        info.Radius = length;
                    }
                    break;
                case SheetMetalBendReliefParameterType.Depth:
                    if(!Accuracy.LengthIsNegative(length))
                    {
                        info.Depth = length;
                    }
                    break;
                case SheetMetalBendReliefParameterType.Width:
                    if (Accuracy.LengthIsPositive(length))
                    {
                        info.Width = length;
                    }
                    break;
            }
            if (info != null)
            {
                // The command gets a one-element collection holding the master of the relief's
                // occurrence, not the occurrence itself.
                session.ExecuteCommand(new ModifySheetMetalBendReliefCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection(Occurrence.GetMaster(eval)), info));
            }
        }

        private object GetSheetMetalBendReliefType()
        {
            return SheetMetalPropertiesHelper.GetCommonBendReliefType(Targets);
        }

        /// <summary>
        /// Unboxes the value, so anything that is not a SheetMetalBendReliefType throws. A fresh
        /// info carrying the new type is built for each target, and one command runs per target;
        /// with three reliefs selected, three commands run.
        /// </summary>
        private void SetSheetMetalBendReliefType(object value)
        {
            SheetMetalBendReliefType reliefType = (SheetMetalBendReliefType)value;
            foreach (ISheetMetalBendRelief relief in Targets)
            {
                SheetMetalBendReliefInfo reliefInfo = SheetMetalBendReliefInfo.Create(reliefType);
                session.ExecuteCommand(new ModifySheetMetalBendReliefCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection(Occurrence.GetMaster(relief)), reliefInfo));
            }
        }

        private object GetSheetMetalBendReliefDepth()
        {
            return SheetMetalPropertiesHelper.GetCommonBendReliefDepth(this, Targets);
        }

        /// <summary>
        /// Non-string values become null before TryParseLengthArgument is called. A failed parse or
        /// a negative length returns without running any command, so zero is allowed.
        /// </summary>
        private void SetSheetMetalBendReliefDepth(object value)
        {
            double length;
            if (!ModifySheetMetalPropertiesCommand.TryParseLengthArgument(this, value as string, out length))
            {
                return;
            }
            if (Accuracy.LengthIsNegative(length))
            {
                return;
            }
            foreach (ISheetMetalBendRelief relief in Targets)
            {
                // Unlike SetParameter, the info here is created with no type argument, and only
                // Depth is set on it.
                SheetMetalBendReliefInfo reliefInfo = SheetMetalBendReliefInfo.Create();
                reliefInfo.Depth = length;
                session.ExecuteCommand(new ModifySheetMetalBendReliefCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection(Occurrence.GetMaster(relief)), reliefInfo));
            }
        }

        private object GetSheetMetalBendReliefWidth()
        {
            return SheetMetalPropertiesHelper.GetCommonBendReliefWidth(this, Targets);
        }

        /// <summary>
        /// Width must be strictly positive; zero or a negative length returns without running any
        /// command.
        /// </summary>
        private void SetSheetMetalBendReliefWidth(object value)
        {
            double length;
            if (!ModifySheetMetalPropertiesCommand.TryParseLengthArgument(this, value as string, out length))
            {
                return;
            }
            if (!Accuracy.LengthIsPositive(length))
            {
                return;
            }
            foreach (ISheetMetalBendRelief relief in Targets)
            {
                // The info is created with no type argument, and only Width is set on it.
                SheetMetalBendReliefInfo reliefInfo = SheetMetalBendReliefInfo.Create();
                reliefInfo.Width = length;
                session.ExecuteCommand(new ModifySheetMetalBendReliefCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection(Occurrence.GetMaster(relief)), reliefInfo));
            }
        }

        private object GetSheetMetalBendReliefRadius()
        {
            return SheetMetalPropertiesHelper.GetCommonBendReliefRadius(this, Targets);
        }

        /// <summary>
        /// Radius must be strictly positive; zero or a negative length returns without running any
        /// command.
        /// </summary>
        private void SetSheetMetalBendReliefRadius(object value)
        {
            double length;
            if (!ModifySheetMetalPropertiesCommand.TryParseLengthArgument(this, value as string, out length))
            {
                return;
            }
            if (!Accuracy.LengthIsPositive(length))
            {
                return;
            }
            foreach (ISheetMetalBendRelief relief in Targets)
            {
                // The info is created with no type argument, and only Radius is set on it.
                SheetMetalBendReliefInfo reliefInfo = SheetMetalBendReliefInfo.Create();
                reliefInfo.Radius = length;
                session.ExecuteCommand(new ModifySheetMetalBendReliefCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection(Occurrence.GetMaster(relief)), reliefInfo));
            }
        }

        /// <summary>
        /// Gives the initial value of a parameter property at construction by calling the matching
        /// getter now. Any type not listed returns null.
        /// </summary>
        private object GetSheetMetalBendReliefDefaultValue(SheetMetalBendReliefParameterType paramType)
        {
            object value = null;
            switch (paramType)
            {
                case SheetMetalBendReliefParameterType.Radius:
                    value = GetSheetMetalBendReliefRadius();
                    break;
                case SheetMetalBendReliefParameterType.Depth:
                    value = GetSheetMetalBendReliefDepth();
                    break;
                case SheetMetalBendReliefParameterType.Width:
                    value = GetSheetMetalBendReliefWidth();
                    break;
            }
            return value;
        }
    }
}
