/*
 * Presents a selection of sheet metal forms as properties: a read-only form type and form shape,
 * one property per form parameter, and a bend allowance property when every target is a complex
 * flange form. ParseParameterValue turns edited text into a length, angle or string parameter
 * value. RegenerateFormCommand then applies that value through Session.Current. The thread size
 * property uses ThreadSizeStringConverter, and this proxy supplies its choices from the keys of
 * the thread punch table through IStringValidValuesProvider.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Annotation;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Graphics;
using OblaLio.Numeric;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public sealed class SheetMetalFormPropertiesProxy : BaseSheetMetalProxyWithParameters<ISheetMetalForm, SheetMetalFormParameterType>, IStringValidValuesProvider<ThreadSizeStringConverter>
    {
        /// <summary>
        /// Only passed on to the refreshed copy; the commands in this class go through
        /// Session.Current instead.
        /// </summary>
        private readonly ISession session;

        public SheetMetalFormPropertiesProxy(ISession session, ICollection<ISheetMetalForm> forms, bool modifiesDocument)
            : base(forms, modifiesDocument)
        {
            this.session = session;

            // No setter is given, so the form type is read-only. Its initial value is null when
            // GetSheetMetalFormType finds no common type.
            PropertyData typeProperty = new PropertyData(
                "Form Type", OblaLio.Properties.Resources.SheetMetalFormType, 
                typeof(string), OblaLio.Properties.Resources.SheetMetalGroup,
                OblaLio.Properties.Resources.EmptyHelp, GetSheetMetalFormType(),
                null, GetSheetMetalFormType);
            Properties.Add(typeProperty);
            PropertyData shapeProperty = new PropertyData(
                "Form Shape", OblaLio.Properties.Resources.SheetMetalFormShape,
                typeof(string), OblaLio.Properties.Resources.SheetMetalGroup,
                OblaLio.Properties.Resources.EmptyHelp, GetSheetMetalFormShape(),
                null, GetSheetMetalFormShape);
            Properties.Add(shapeProperty);

            foreach (SheetMetalFormParameterType param in Enum.GetValues(typeof(SheetMetalFormParameterType)))
            {
                // Thread size gets a converter-backed property. Bend allowance is skipped in this
                // loop and added separately below, only for selections made entirely of complex
                // flange forms.
                if (param == SheetMetalFormParameterType.ThreadSize)
                {
                    TryAddTypeConverterProperty(param, StringHelper.ConvertToInvariantString(param),
                        SheetMetalFormEnumHelper.ConvertToString(param), OblaLio.Properties.Resources.SheetMetalFormParametersGroup, OblaLio.Properties.Resources.ChangeFormParameter, typeof(ThreadSizeStringConverter));
                }
                else if(param != SheetMetalFormParameterType.BendAllowance)
                {
                    TryAddProperty(param, StringHelper.ConvertToInvariantString(param),
                        SheetMetalFormEnumHelper.ConvertToString(param), OblaLio.Properties.Resources.SheetMetalFormParametersGroup, OblaLio.Properties.Resources.ChangeFormParameter);
                }
            }
            if(this.AllComplexFlangeForms())
            {
                TryAddComplexFormBendAllowance();
            }
        }

        /// <summary>
        /// Builds the bend allowance property with its getter and setter. It is drawn bold when the
        /// helper reports a common override bend allowance. It always returns true.
        /// </summary>
        private bool TryAddComplexFormBendAllowance()
        {
            PropertyData bendAllowanceProperty = new PropertyData
                (StringHelper.ConvertToInvariantString(SheetMetalFormParameterType.BendAllowance), SheetMetalFormEnumHelper.ConvertToString(SheetMetalFormParameterType.BendAllowance), typeof(string), OblaLio.Properties.Resources.SheetMetalFormParametersGroup,
                OblaLio.Properties.Resources.EmptyHelp,
                GetComplexFormBendAllowance(),
                SetComplexFormBendAllowance, GetComplexFormBendAllowance, null, OblaLio.Properties.Resources.ChangeFormParameter);
            bendAllowanceProperty.ShowAsBoldDelegate = value => SheetMetalPropertiesHelper.GetCommonComplexFormOverrideBendAllowance(this, Targets).HasValue;

            Properties.Add(bendAllowanceProperty);
            return true;
        }

        /// <summary>
        /// An empty selection returns false, so it never gets the bend allowance property. Any form
        /// of another type also returns false.
        /// </summary>
        private bool AllComplexFlangeForms()
        {
            if (Targets.IsEmpty())
            {
                return false;
            }
            foreach (ISheetMetalForm form in Targets)
            {
                if(form.Type != SheetMetalFormType.ComplexFlangeForm)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Chooses the value kind from the parameter type. For example, Depth with text in the
        /// proxy's units becomes a length value, Rotation is parsed by Angle.Parse without units,
        /// and ThreadSize keeps the text as it is. Unparsable text, or a type that is not listed,
        /// returns null.
        /// </summary>
        private static ISheetMetalObjectParameterValue ParseParameterValue(SheetMetalFormParameterType type, string value, IUnits units)
        {
            switch (type)
            {
                case SheetMetalFormParameterType.OuterRadius:
                case SheetMetalFormParameterType.Depth:
                case SheetMetalFormParameterType.Width:
                case SheetMetalFormParameterType.Spacing:
                case SheetMetalFormParameterType.CutoutDistance:
                case SheetMetalFormParameterType.OffsetOne:
                case SheetMetalFormParameterType.OffsetTwo:
                case SheetMetalFormParameterType.FlangeExtension:
                case SheetMetalFormParameterType.DetailAboveLength:
                case SheetMetalFormParameterType.DetailBelowLength:
                case SheetMetalFormParameterType.InnerRadius:
                case SheetMetalFormParameterType.Height:
                case SheetMetalFormParameterType.BendAllowance:
                    double length;
                    if(!Length.Parse(value, units, out length))
                    {
                        return null;
                    }
                    return new SheetMetalObjectLengthParameterValue(length);
                case SheetMetalFormParameterType.Rotation:
                    double angle;
                    if(!Angle.Parse(value, out angle))
                    {
                        return null;
                    }
                    return new SheetMetalObjectAngleParameterValue(angle);
                case SheetMetalFormParameterType.ThreadSize:
                    return new SheetMetalObjectStringParameterValue(value);
            }
            return null;
        }

        /// <summary>
        /// Unparsable text returns without a command. No range check is made here, unlike the bend
        /// relief setters.
        /// </summary>
        protected override void SetParameter(SheetMetalFormParameterType paramType, ISheetMetalForm eval, string value)
        {
            ISheetMetalObjectParameterValue parameterValue = ParseParameterValue(paramType, value, Units);
            if (parameterValue == null)
            {
                return;
            }

            // Forms with a library shape are left unchanged unless they are cutout or attached
            // forms.
            if (eval.Shape == SheetMetalFormShape.Library
                 && eval.Type != SheetMetalFormType.CutoutForm
                 && eval.Type != SheetMetalFormType.AttachedForm)
            {
                return;
            }
            Session.Current.ExecuteCommand(new RegenerateFormCommand(InteractionWindow.ActiveWindow, eval, paramType, parameterValue));
        }

        /// <summary>
        /// Rebuilds the proxy over the targets that are still live, and returns null when none
        /// remain.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()

        {
            ICollection<ISheetMetalForm> liveTargets = GetLiveTargets();
            return liveTargets.Count == 0 ? null : new SheetMetalFormPropertiesProxy(session, liveTargets, ModifiesDocument);
        }

        private object GetComplexFormBendAllowance()
        {
            return SheetMetalPropertiesHelper.GetCommonComplexFormBendAllowance(this, Targets);
        }

        /// <summary>
        /// The text is parsed once, and that same value is sent in one regenerate command per
        /// target form.
        /// </summary>
        private void SetComplexFormBendAllowance(object value)
        {
            ISheetMetalObjectParameterValue parameterValue = ParseParameterValue(SheetMetalFormParameterType.BendAllowance, value as string, Units);
            if (parameterValue == null)
            {
                return;
            }

            foreach (ISheetMetalForm form in Targets)
            {
                Session.Current.ExecuteCommand(new RegenerateFormCommand(InteractionWindow.ActiveWindow, form, SheetMetalFormParameterType.BendAllowance, parameterValue));
            }
        }

        /// <summary>
        /// Casting to a nullable type lets TryGetCommonValue handle the type as a reference. When
        /// it reports no common value, null is returned and nothing is shown.
        /// </summary>
        private object GetSheetMetalFormType()
        {
            SheetMetalFormType? type;
            if (!Targets.TryGetCommonValue(form => (SheetMetalFormType?)form.Type, out type))
            {
                return null;
            }
            return SheetMetalFormEnumHelper.ConvertToString(type.Value);
        }

        /// <summary>
        /// Same pattern as the form type, applied to the form shape.
        /// </summary>
        private object GetSheetMetalFormShape()
        {
            SheetMetalFormShape? shape;
            if (!Targets.TryGetCommonValue(form => (SheetMetalFormShape?)form.Shape, out shape))
            {
                return null;
            }
            return SheetMetalFormEnumHelper.ConvertToString(shape.Value);
        }

        #region IStringValidValuesProvider<ThreadSizeStringConverter> Members

        /// <summary>
        /// Builds a new list of the thread punch table keys on every read, so the choices offered
        /// follow the table's current contents.
        /// </summary>
        ICollection IStringValidValuesProvider<ThreadSizeStringConverter>.ValidValues
        {
            get
            {
                return new List<string>(SheetMetalFormThreadTable.Instance.ThreadPunchTable.Keys);
            }
        }

        #endregion
    }
}
