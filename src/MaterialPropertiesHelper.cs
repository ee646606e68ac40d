/*
 * Connects bodies or occurrences that carry an effective material with the MaterialProxy objects
 * used to show and edit that material. The read methods reduce a collection to one shared
 * material, density or proxy through PropertiesHelper.GetCommonValue. SetMaterialProps queues a
 * command whose task later walks the same collection. For each item it resolves a material by name
 * in the master's context, updates it from the proxy and assigns it as an override, also to
 * matching sheet-metal unfold occurrences. FormatPropertyValue shortens numeric property values
 * for display, and MaterialProxyJournal keeps a proxy's values in a serializable form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public static class MaterialPropertiesHelper
    {
        /// <summary>
        /// Passed as a method group to GetCommonValue, so each item is compared by its effective
        /// material.
        /// </summary>
        private static IMaterial GetEffectiveMaterial<THasMaterialProperties>(THasMaterialProperties eval)
            where THasMaterialProperties : class, IHasMaterial
        {
            return eval.EffectiveMaterial;
        }

        /// <summary>
        /// Get the properties that can be shown for the  material poroperties for a collection of evaluations.
        /// This function takes care to only show noting if not all the evaluations have the same material.
        /// </summary>
        /// <typeparam name="THasMaterialProperties">Either a body or an occurrence</typeparam>
        /// <param name="evals">The bodies or occurrences.</param>
        public static object GetMaterialProps<THasMaterialProperties>(IEnumerable<THasMaterialProperties> evals)
            where THasMaterialProperties : class, IHasMaterial
        {
            // Null and deleted items are filtered out before comparing, so they cannot split an
            // otherwise shared material; when the common value is not an IMaterial, null included,
            // no proxy is built.
            var material = PropertiesHelper.GetCommonValue(evals.Where(IsNotDeleted), GetEffectiveMaterial) as IMaterial;
            if (material == null) return null;
            return new MaterialProxy(material.Name, material.Density, material.MaterialProperties, false, material.IsFluid);
        }

        /// <summary>
        /// Checks for null first, so null entries in the sequence are dropped instead of throwing.
        /// </summary>
        private static bool IsNotDeleted<TEvaluation>(TEvaluation eval)
            where TEvaluation : class, IEvaluation
        {
            return eval != null && !eval.IsDeleted;
        }

        /// <summary>
        /// Get the properties that can be shown for the  material poroperties for an evalution.
        /// </summary>
        /// <typeparam name="THasMaterialProperties">Either a body or an occurrence</typeparam>
        /// <param name="eval">evaluation.</param>
        public static object GetMaterialProp<THasMaterialProperties>(THasMaterialProperties eval)
            where THasMaterialProperties : class, IHasMaterial
        {
            var material = eval.EffectiveMaterial;

            // An item with no effective material still yields a proxy, filled with the unknown
            // name, the unknown density and null properties.
            string materialName = material == null ? BodyMaterial.UnknownMaterialName : material.Name;
            double? density = material == null ? (double?)BodyMaterial.UnknownMaterialDensity : material.Density;
            return new MaterialProxy(materialName, density, material == null ? null : material.MaterialProperties);
        }

        /// <summary>
        /// Determines the material of a set of bodies or occurrences.
        /// </summary>
        /// <typeparam name="THasMaterialProperties">Either a body or an occurrence</typeparam>
        /// <param name="evals">The bodies or occurrences.</param>
        /// <returns>The common effective material if all the bodies and occurrences have the same material,
        /// otherwise null.</returns>
        public static object GetMaterial<THasMaterialProperties>(IEnumerable<THasMaterialProperties> evals)
            where THasMaterialProperties : class, IHasMaterial
        {
            // Unlike GetMaterialProps, deleted items are not filtered here and take part in the
            // comparison.
            return PropertiesHelper.GetCommonValue(evals, (THasMaterialProperties eval) => eval.EffectiveMaterial);
        }

        /// <summary>
        /// Determines the any material of a set of bodies or occurrences.
        /// </summary>
        /// <typeparam name="THasMaterialProperties">Either a body or an occurrence</typeparam>
        /// <param name="evals">The bodies or occurrences.</param>
        /// <returns>The any of the materials the bodies and occurrences have.
        /// otherwise null.</returns>
        public static object GetAnyMaterial<THasMaterialProperties>(IEnumerable<THasMaterialProperties> evals)
            where THasMaterialProperties : class, IHasMaterial
        {
            // A shared material is preferred; only when none results does the loop below enumerate
            // the sequence a second time.
            var material = GetMaterial(evals) as IMaterial;
            if (material != null) return material;

            // Falls back to the first non-null effective material in enumeration order, so for
            // items with materials null, A, B the result is A; an empty sequence or one with no
            // materials gives null.
            foreach (var eval in evals)
            {
                var material1 = eval.EffectiveMaterial;
                if (material1 != null)
                {
                    return material1;
                }
            }
            return null;
        }

        /// <summary>
        /// Determines the material density of a set of bodies or occurrences.
        /// </summary>
        /// <typeparam name="THasMaterialProperties">Either a body or an occurrence</typeparam>
        /// <param name="evals">The bodies or occurrences.</param>
        /// <returns>The effective material density if all the bodies and occurrences have the same material density,
        /// otherwise null.</returns>
        public static object GetMaterialDensity<THasMaterialProperties>(IEnumerable<THasMaterialProperties> evals)
            where THasMaterialProperties : class, IHasMaterial
        {
            return PropertiesHelper.GetCommonValue(evals, (THasMaterialProperties eval) =>
            {
                var material = eval.EffectiveMaterial;
                // A missing material counts as the unknown density, so items without material
                // compare equal to each other and to any material whose density equals that value.
                if (material == null) return (object)BodyMaterial.UnknownMaterialDensity;
                return (object)material.Density;
            });
        }

        /// <summary>
        /// Set the material and material properties of a number of bodies or occurrences.
        /// </summary>
        /// <typeparam name="THasMaterialProperties">Either a body or an occurrence</typeparam>
        /// <param name="complicated"></param>
        /// <param name="evals">The bodies or occurrences.</param>
        public static void SetMaterialProps<THasMaterialProperties>(object complicated, IEnumerable<THasMaterialProperties> evals)
        {
            // The work is deferred: the proxy and the sequence are captured in the task and only
            // read when the command runs the task, so a lazy sequence is enumerated at that point.
            Session.Current.ExecuteCommand(Properties.Resources.ChangeMaterialProperties,
                                           new OblaLio.UserInterface.Task(new SetMaterialPropsTask<THasMaterialProperties>(evals, complicated).Task));
        }

        /// <summary>
        /// Holds the arguments of one SetMaterialProps call so that its Task method can be passed
        /// where a parameterless callback is needed.
        /// </summary>
        private class SetMaterialPropsTask<THasMaterialProperties>
        {
            private readonly object complicated;
            private readonly IEnumerable<THasMaterialProperties> evals;

            public SetMaterialPropsTask(IEnumerable<THasMaterialProperties> evals, object complicated)
            {
                this.evals = evals;
                this.complicated = complicated;
            }

            public void Task()
            {
                DoSetMaterialProps(evals, complicated);
            }
        }

        /// <summary>
        /// Set the material and material properties of a number of bodies or occurrences.
        /// </summary>
        /// <typeparam name="THasMaterialProperties">Either a body or an occurrence</typeparam>
        /// <param name="evals">The bodies or occurrences.</param>
        private static void DoSetMaterialProps<THasMaterialProperties>(IEnumerable<THasMaterialProperties> evals, object complicated)
        {
            // The proxy argument must be a MaterialProxy, or the cast throws; a proxy without a
            // material name changes nothing.
            var matProx = (MaterialProxy)complicated;
            if (matProx.Material == null) return;

            foreach (var eval in evals)
            {
                // Changes are made on the master of each item, and every item must implement
                // IHasMaterial or this cast throws.
                var sparepart = Occurrence.GetMaster((IHasMaterial)eval);
                var material = sparepart.EffectiveMaterial;
                // This lookup reuses the current material's density; its result may be null, which
                // the middle branch below handles by asking again with true.
                IMaterial material2 = BodyMaterial.DemandMaterialByName(matProx.Material, material == null ? (double?)null : material.Density, sparepart.Context, false);
                // For a library material the lookup is repeated with the proxy's density, and its
                // properties and gauge table are replaced from the proxy.
                if (matProx.IsLibrary)
                {
                    material2 = BodyMaterial.DemandMaterialByName(matProx.Material, matProx.Density, sparepart.Context, true);

                    var newProperties = SetComplexProperties(matProx, material2);
                    if (newProperties != material2.MaterialProperties)
                    {
                        material2.MaterialProperties = newProperties;
                    }
                    material2.MaterialGaugeTable = matProx.GaugeTable;
                }
                else if (material2 == null)
                {
                    material2 = BodyMaterial.DemandMaterialByName(matProx.Material, null, sparepart.Context, true);
                }
                else
                {
                    // An existing material is edited only when it has the same name as the
                    // material the master already uses; when the name differs, the found material
                    // is assigned unchanged.
                    if (material != null && material.Name == matProx.Material)
                    {
                        // A null density in the proxy leaves the stored density as it is, while
                        // the fluid flag and properties are always copied.
                        if (matProx.Density != null)
                        {
                            if (matProx.Density != null) material2.Density = matProx.Density.Value;
                        }
                        material2.IsFluid = matProx.IsFluid;

                        var newProperties = SetComplexProperties(matProx, material2);
                        if (newProperties != material2.MaterialProperties)
                        {
                            material2.MaterialProperties = newProperties;
                        }
                    }
                }

                // Overrides are written only when the resolved material differs from the current
                // one, which avoids needless assignments for items that already use it.
                if (sparepart.EffectiveMaterial != material2)
                {
                    // For a part, every part occurrence among its components whose unfold info
                    // points back to this part as the folded part gets the same override on its
                    // master; there is no break, so all such matches are updated.
                    if (sparepart is IPart)
                    {
                        foreach (var comp in ((IPart)sparepart).Components)
                        {
                            if (comp.SourceOccurrence is IPartOcc)
                            {
                                IPartOcc occ = (IPartOcc)comp.SourceOccurrence;
                                ISheetMetalUnfoldInfo info = SheetMetalUnfoldInfo.GetUnfoldInfo((IPart)occ);
                                if (info != null)
                                {
                                    if (info.FoldedPart == sparepart)
                                    {
                                        Occurrence.GetMaster(occ).OverrideMaterial = material2;
                                    }
                                }
                            }
                        }
                    }
                    // For a nominal body the parent's components are searched for the unfold
                    // occurrence whose folded body is this body, and the search stops at the first
                    // match.
                    if (sparepart is INominalBody)
                    {
                        foreach (var comp in ((INominalBody)sparepart).Parent.Components)
                        {
                            if (comp.SourceOccurrence is IPartOcc)
                            {
                                IPartOcc occ = (IPartOcc)comp.SourceOccurrence;
                                ISheetMetalUnfoldInfo info = SheetMetalUnfoldInfo.GetUnfoldInfo((IPart)occ);
                                if (info != null)
                                {
                                    if (info.FoldedBody == sparepart)
                                    {
                                        Occurrence.GetMaster(occ).OverrideMaterial = material2;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // The master itself is updated last, after its derived unfold occurrences.
                    sparepart.OverrideMaterial = material2;
                }
            }
        }

        /// <summary>
        /// Starts from a copy built from the material's current properties, then writes the six
        /// proxy values over it; which SetProperty overload runs depends on the type of each proxy
        /// member.
        /// </summary>
        private static MaterialProperties SetComplexProperties(MaterialProxy matProx, IMaterial material)
        {
            MaterialProperties newProperties = new MaterialProperties(material.MaterialProperties);
            SetProperty(newProperties, MaterialPropertyType.TensileStrength, matProx.TensileStrength);
            SetProperty(newProperties, MaterialPropertyType.ElasticModulus, matProx.ElasticModulus);
            SetProperty(newProperties, MaterialPropertyType.ShearModulus, matProx.ShearModulus);
            SetProperty(newProperties, MaterialPropertyType.PoissonsRatio, matProx.PoissonsRatio);
            SetProperty(newProperties, MaterialPropertyType.ThermalConductivity, matProx.ThermalConductivity);
            SetProperty(newProperties, MaterialPropertyType.SpecificHeat, matProx.SpecificHeat);
            return newProperties;
        }

        /// <summary>
        /// Converts the property type to the technical name the property set is keyed by before
        /// storing the text value.
        /// </summary>
        private static void SetProperty(MaterialProperties newProperties, MaterialPropertyType propertyType, string value)
        {
            string name = MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(propertyType);
            newProperties.SetProperty(name, value);
        }
        /// <summary>
        /// Same as the string overload, for a nullable number.
        /// </summary>
        private static void SetProperty(MaterialProperties newProperties, MaterialPropertyType propertyType, double? value)
        {
            string name = MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(propertyType);
            newProperties.SetProperty(name, value);
        }

        /// <summary>
        /// Uses the general format first and switches to exponent notation only when the plain text
        /// would be too long; a null value gives an empty string.
        /// </summary>
        public static string FormatPropertyValue(double? doubleValue)
        {
            if (!doubleValue.HasValue) return string.Empty;
            var desiredFormat = doubleValue.Value.ToString("G");
            // Counts only the digits of the general form, dropping sign, separator and any
            // exponent letters.
            var remainder = new string(desiredFormat.Where(char.IsDigit).ToArray());

            // The separator is looked up for the current culture, matching the culture the general
            // format used.
            var indx = desiredFormat.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            if (indx < 0)
            {
                // With no separator, text longer than nine characters, such as 12345678901 with
                // 11, is rewritten in exponent form; the sign is counted in the length.
                if (desiredFormat.Length > 9)
                {
                    desiredFormat = doubleValue.Value.ToString("0.0000E+0");
                }
            }
            else if (indx >= 9)
            {
                desiredFormat = doubleValue.Value.ToString("0.0000E+0");
            }
            else if (desiredFormat.Length - (indx + 1) > 8)
            {
                desiredFormat = doubleValue.Value.ToString("000.0000E+0");
            }
            else if (remainder.Length > 9)
            {
                desiredFormat = doubleValue.Value.ToString("0000.0000E+0");
            }
            return desiredFormat;
        }
    }

    /// <summary>
    /// Snapshot of a proxy's name, density, fluid flag and typed property values; outside code can
    /// create one only from a proxy.
    /// </summary>
    [Serializable]
    public class MaterialProxyJournal
    {
        private MaterialProxyJournal() { }

        public MaterialProxyJournal(MaterialProxy proxy)
        {
            material = proxy.Material;
            density = proxy.Density;
            isFluid = proxy.IsFluid;
            valueAndUnit = proxy.GetValueAndUnitsArray;
        }

        private string material;
        private double? density;
        private bool isFluid;
        /// <summary>
        /// Each pair links a property type to its numeric value, which may be null.
        /// </summary>
        private Pair<MaterialPropertyType, double?>[] valueAndUnit;
        
        public Pair<MaterialPropertyType, double?>[] Properties
        {
            get { return valueAndUnit; }
            set { valueAndUnit = value; }
        }

        public string Name
        {
            get { return material; }
            set { material = value; }
        }

        public double? Density
        {
            get { return density; }
            set { density = value; }
        }

        public bool IsFluid
        {
            get { return isFluid; }
            set { isFluid = value; }
        }
    }
}
