/*
 * Exposes the numeric parameters of sheet metal panel bends as editable properties and turns edits
 * into commands. The constructor walks every SheetMetalPanelBendParameterType value and offers
 * each to TryAddProperty under its invariant name, with a label from the local enum converter.
 * SetParameter parses the text as an angle or a length, warns on non-positive lengths, and runs a
 * ModifySheetMetalPanelBendCommand through the stored session. CreateRefreshedCopy rebuilds the
 * proxy over whichever targets are still live.
 */
#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.InstancingGeometry;
using OblaLio.UserInterface;
using OblaLio.Numeric;
using OblaLio.Presentation;
using OblaLio.Properties;
using OblaLio.SheetMetal;
#endregion

namespace OblaLio
{
    /// <summary>
    /// Radius reuses the inner-radius resource, the same label the junction proxy shows for its
    /// Inner Radius property.
    /// </summary>
    internal class SheetMetalPanelBendParameterTypeTypeConverter : MappedEnumConverter
    {
        #region Constructors

        public SheetMetalPanelBendParameterTypeTypeConverter()
        {
            AddMapping(SheetMetalPanelBendParameterType.Angle, Resources.SheetMetalBendAngle);
            AddMapping(SheetMetalPanelBendParameterType.Radius, Resources.SheetMetalInnerRadius);
            AddMapping(SheetMetalPanelBendParameterType.Height, Resources.Height);
            AddMapping(SheetMetalPanelBendParameterType.FlatLength, Resources.FlatLength);
           
        }

        #endregion
    }

    public sealed class SheetMetalPanelBendPropertiesProxy : BaseSheetMetalProxyWithParameters<ISheetMetalPanelBend, SheetMetalPanelBendParameterType>
    {
        #region Constructors

        public SheetMetalPanelBendPropertiesProxy(ISession session, ICollection<ISheetMetalPanelBend> panelBends, bool modifiesDocument) : base(panelBends, modifiesDocument)
        {
            this.session = session;
            // Because the loop uses Enum.GetValues, a new enum member is offered as a property
            // automatically, and its label then depends on whether the converter above maps it.
            foreach (SheetMetalPanelBendParameterType paramType in Enum.GetValues(typeof(SheetMetalPanelBendParameterType)))
            {
                TryAddProperty(paramType, StringHelper.ConvertToInvariantString(paramType), ConvertPanelBendParameterTypeToString(paramType), Resources.SheetMetalGroup, Resources.ChangePanelBendParameter);
            }
        }

        private static string ConvertPanelBendParameterTypeToString(SheetMetalPanelBendParameterType value)
        {
            SheetMetalPanelBendParameterTypeTypeConverter converter = new SheetMetalPanelBendParameterTypeTypeConverter();
            return converter.ConvertToString(value);
        }
        #endregion

        #region Overrides

        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<ISheetMetalPanelBend> liveTargets = GetLiveTargets();
            // Returns null rather than an empty proxy when none of the panel bends are live
            // anymore.
            if (liveTargets.Count == 0)
            {
                return null;
            }
            return new SheetMetalPanelBendPropertiesProxy(session, liveTargets, ModifiesDocument);
        }

        /// <summary>
        /// Sets the parameter.
        /// </summary>
        /// <param name="paramType">Type of the parameter.</param>
        /// <param name="eval">The evaluation.</param>
        /// <param name="value">The value.</param>
        protected override void SetParameter(SheetMetalPanelBendParameterType paramType, ISheetMetalPanelBend eval, string value)
        {
            double parsedValue;
            // Angles are parsed without the proxy's Units, while every other parameter type is a
            // length parsed in those units.
            if (paramType == SheetMetalPanelBendParameterType.Angle)
            {
                if (!OblaLio.Numeric.Angle.Parse(value, out parsedValue))
                {
                    // Unparseable text is dropped silently: no status message and no command.
                    return;
                }
            }
            else
            {
                if (!OblaLio.Numeric.Length.Parse(value, Units, out parsedValue))
                {
                    return;
                }
                // Zero or negative lengths, for example a Height of 0, are reported as a warning
                // and nothing changes; angles skip this check.
                if (!Accuracy.LengthIsPositive(parsedValue))
                {
                    Session.Current.StatusQueue.ReportStatus(Resources.ErrorLengthValueMustBePositive, StatusMessageType.Warning);
                    return;
                }
            }

            // The dictionary holds only the one edited parameter, so the command changes just that
            // value on the single evaluation passed in.
            IDictionary<SheetMetalPanelBendParameterType, ISheetMetalObjectNumericParameterValue> panelBendParameters = new Dictionary<SheetMetalPanelBendParameterType, ISheetMetalObjectNumericParameterValue>();
            panelBendParameters.Add(paramType, new SheetMetalObjectLengthParameterValue(parsedValue));
            session.ExecuteCommand(new ModifySheetMetalPanelBendCommand(InteractionWindow.ActiveWindow, CollectionHelper.Collection(eval), panelBendParameters));
        }
        #endregion

        #region Fields

        private readonly ISession session;
        #endregion
    }
}
