/*
 * Wraps a material name, an optional density, a fluid flag, a library flag, an optional gauge
 * table and a dictionary of nullable mechanical and thermal values keyed by MaterialPropertyType.
 * The constructors chain into the six-argument one, which fills the dictionary from a
 * MaterialProperties object when one is given. The typed properties read from and write to that
 * dictionary, and GetValueAndUnitsArray exposes the same entries as an array of pairs. Equals
 * compares the dictionary entries, the density, the name and the fluid flag.
 */
using OblaLio;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Drawing.Design;

namespace OblaLio
{
	/// <summary>
	/// Because this is a struct holding a reference to a dictionary, copies share that dictionary,
	/// so setting a property such as TensileStrength on one copy changes what every other copy
	/// reads.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(ComplexMaterialConverter))]
	[System.ComponentModel.Editor(typeof(MaterialSelectionUITypeEditor), typeof(UITypeEditor))]
	public struct MaterialProxy
	{
        private string material;
		private double? density;
        private bool isLibrary;
        /// <summary>
        /// A key that is present with a null value is different from a missing key in Equals, even
        /// though both make the getter return null.
        /// </summary>
        private Dictionary<MaterialPropertyType, double?> complexProperties;
        private bool isFluid;
        /// <summary>
        /// Set only through a constructor and exposed read-only by GaugeTable.
        /// </summary>
        private readonly MaterialGaugeTable gaugeTable;

        [System.ComponentModel.Browsable(false)]
        public bool IsLibrary
        {
            get { return isLibrary; }
        }

        public MaterialProxy(string material, double? density) : this(material, density, null, false, false, null)
        {
        }

        public MaterialProxy(string material, MaterialProperties matProps, bool isLibrary) : this(material, null, matProps, isLibrary, false, null)
        {
        }

        public MaterialProxy(string material, MaterialProperties matProps, bool isLibrary, MaterialGaugeTable gaugeTable) : this(material, null, matProps, isLibrary, false, gaugeTable)
        {
        }

        public MaterialProxy(string material, double? density, MaterialProperties matProps) : this(material, density, matProps, false, false, null)
        {
        }


        public MaterialProxy(string material, double? density, MaterialProperties matProps, bool isLibrary, bool isFluid) : this(material, density, matProps, isLibrary, isFluid, null)
        {
        }

        /// <summary>
        /// The other constructors pass false for the flags and null for the unused arguments, then
        /// end up here.
        /// </summary>
        public MaterialProxy(string material, double? density, MaterialProperties matProps, bool isLibrary, bool isFluid, MaterialGaugeTable gaugeTable)
        {
            this.material = material;
            this.density = density;
            this.isLibrary = isLibrary;
            this.isFluid = isFluid;
            this.gaugeTable = gaugeTable;
            if (matProps != null)
            {
                double? localDensity;
                // A density found in matProps replaces the density argument. For example, an
                // argument of 7.8 with a matProps density of 2.7 leaves 2.7, and a matProps
                // density without a value keeps 7.8.
                matProps.GetComplexProperties(out complexProperties, out localDensity);
                if (localDensity.HasValue)
                    this.density = localDensity;
            }
            else
            {
                // Without matProps the dictionary starts empty rather than null, which matters for
                // Equals.
                complexProperties = new Dictionary<MaterialPropertyType, double?>();
            }
        }
		/// <summary>
        /// Always false.
        /// </summary>
		public bool IsDefaultValue(string name)
		{
			return false;
		}

        /// <summary>
        /// Creates the dictionary on first write for instances made with default, where the
        /// constructors never ran.
        /// </summary>
        private Dictionary<MaterialPropertyType, double?> ComplexProperties()
        {
            if (complexProperties == null)
                complexProperties = new Dictionary<MaterialPropertyType, double?>();
            return complexProperties;
        }

        public string Material
        {
            get { return material; }
            set { material = value; }
        }

        public bool IsFluid
        {
            get { return isFluid; }
            set { isFluid = value; }
        }

        public double? Density
        {
            get { return density; }
            set { density = value; }
        }

        public double? TensileStrength
        {
            get
            {
                double? value;
                // A struct created with default or new MaterialProxy() skips the constructors and
                // leaves the dictionary null. These getters then return null.
                if (complexProperties != null && complexProperties.TryGetValue(MaterialPropertyType.TensileStrength, out value))
                {
                    return value;
                }
                return null;
            }
            // Assigning null stores a key with a null value rather than removing the key.
            set { ComplexProperties()[MaterialPropertyType.TensileStrength] = value; }
        }

        public double? ElasticModulus
        {
            get
            {
                double? value;
                if (complexProperties != null && complexProperties.TryGetValue(MaterialPropertyType.ElasticModulus, out value))
                {
                    return value;
                }
                return null;
            }
            set { ComplexProperties()[MaterialPropertyType.ElasticModulus] = value; }
        }

        public double? ShearModulus
        {
            get
            {
                double? value;
                if (complexProperties != null && complexProperties.TryGetValue(MaterialPropertyType.ShearModulus, out value))
                {
                    return value;
                }
                return null;
            }
            set { ComplexProperties()[MaterialPropertyType.ShearModulus] = value; }
        }

        public double? PoissonsRatio
        {
            get
            {
                double? value;
                if (complexProperties != null && complexProperties.TryGetValue(MaterialPropertyType.PoissonsRatio, out value))
                {
                    return value;
                }
                return null;
            }
            set { ComplexProperties()[MaterialPropertyType.PoissonsRatio] = value; }
        }

        public double? ThermalConductivity
        {
            get
            {
                double? value;
                if (complexProperties != null && complexProperties.TryGetValue(MaterialPropertyType.ThermalConductivity, out value))
                {
                    return value;
                }
                return null;
            }
            set { ComplexProperties()[MaterialPropertyType.ThermalConductivity] = value; }
        }

        public double? SpecificHeat
        {
            get
            {
                double? value;
                if (complexProperties != null && complexProperties.TryGetValue(MaterialPropertyType.SpecificHeat, out value))
                {
                    return value;
                }
                return null;
            }
            set { ComplexProperties()[MaterialPropertyType.SpecificHeat] = value; }
        }

        public override bool Equals(object obj)
        {
            // Returns false for a null argument and for any other type.
            if (!(obj is MaterialProxy))
                return false;
            MaterialProxy thatProxy = (MaterialProxy)obj;
            // A default instance with a null dictionary never equals a constructed one with an
            // empty dictionary, even though all their getters return the same values.
            if ((thatProxy.complexProperties == null) != (this.complexProperties == null))
                return false;
            if (this.complexProperties != null)
            {
                // With equal counts, checking that every key of this dictionary is found in the
                // other with the same value is enough to show both hold the same entries.
                if (thatProxy.complexProperties.Count != this.complexProperties.Count)
                    return false;
                foreach (KeyValuePair<MaterialPropertyType, double?> pair in this.complexProperties)
                {
                    if (thatProxy.complexProperties.ContainsKey(pair.Key) == false)
                        return false;
                    // Nullable comparison treats two nulls as equal and null against a number as
                    // different.
                    if (thatProxy.complexProperties[pair.Key] != pair.Value)
                        return false;
                }
            }
            // IsLibrary and GaugeTable play no part in equality, so two proxies that differ only
            // in those compare equal.
            if (this.Density != thatProxy.Density)
                return false;
            if (this.Material != thatProxy.Material)
                return false;
            if (this.IsFluid != thatProxy.IsFluid)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public Pair<MaterialPropertyType, double?>[] GetValueAndUnitsArray
        {
            get
            {
                // Both a null dictionary and an empty one give the shared empty array.
                if (complexProperties == null || complexProperties.Count == 0)
                {
                    return EmptyArray<Pair<MaterialPropertyType, double?>>.Default;
                }
                List<Pair<MaterialPropertyType, double?>> returnList = new List<Pair<MaterialPropertyType, double?>>();
                // The pairs come out in the dictionary's enumeration order, and each call builds a
                // new array.
                foreach (KeyValuePair<MaterialPropertyType, double?> pair in complexProperties)
                {
                    returnList.Add(new Pair<MaterialPropertyType, double?>(pair.Key, pair.Value));
                }
                return returnList.ToArray();
            }
            set
            {
                // Clearing rather than replacing the dictionary means that copies sharing it see
                // the new contents as well.
                if (complexProperties != null)
                    complexProperties.Clear();
                // A null value leaves the dictionary empty, or null if it was null before.
                if (value != null)
                {
                    if (complexProperties == null)
                        complexProperties = new Dictionary<MaterialPropertyType, double?>();
                    foreach (Pair<MaterialPropertyType, double?> pair in value)
                    {
                        // Dictionary.Add throws ArgumentException if the same key appears twice in
                        // the array, and the entries added before it stay in place.
                        complexProperties.Add(pair.First, pair.Second);
                    }
                }
            }
        }

        public MaterialGaugeTable GaugeTable
        {
            get { return gaugeTable; }
        }


    }
}
