// Stand-in for the CAD host's materials: document materials, the material library, material
// properties, and the parts and bodies that carry a material.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio
{
    public enum MaterialPropertyType
    {
        Density,
        TensileStrength,
        ElasticModulus,
        ShearModulus,
        PoissonsRatio,
        ThermalConductivity,
        SpecificHeat
    }

    public enum MaterialUnitType
    {
        Unitless,
        Pressure,
        ThermalConductivity,
        SpecificHeat
    }

    public static class MaterialProperty
    {
        public static readonly IDictionary<MaterialUnitType, string> UnitSymbols = new Dictionary<MaterialUnitType, string>
        {
            { MaterialUnitType.Unitless, string.Empty },
            { MaterialUnitType.Pressure, "Pa" },
            { MaterialUnitType.ThermalConductivity, "W/(m·K)" },
            { MaterialUnitType.SpecificHeat, "J/(kg·K)" }
        };
    }

    public partial class MaterialGaugeTable
    {
    }

    /// <summary>Named material property values, kept as text.</summary>
    public class MaterialProperties
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public MaterialProperties()
        {
        }

        public MaterialProperties(MaterialProperties other)
        {
            if (other != null)
            {
                foreach (var pair in other.values)
                    values[pair.Key] = pair.Value;
            }
        }

        public string GetProperty(string name)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>Sets a value; null or empty text removes it.</summary>
        public void SetProperty(string name, string value)
        {
            if (string.IsNullOrEmpty(value))
                values.Remove(name);
            else
                values[name] = value;
        }

        public void SetProperty(string name, double? value)
        {
            SetProperty(name, value.HasValue ? value.Value.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : null);
        }

        /// <summary>The numeric values by type, and the density when one is set.</summary>
        public void GetComplexProperties(out Dictionary<MaterialPropertyType, double?> properties, out double? density)
        {
            properties = new Dictionary<MaterialPropertyType, double?>();
            density = null;
            foreach (MaterialPropertyType type in Enum.GetValues(typeof(MaterialPropertyType)))
            {
                string text = GetProperty(MaterialLibraryPropertyList.GetTechnicalMaterialPropertyName(type));
                if (text == null)
                    continue;
                double value = double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                if (type == MaterialPropertyType.Density)
                    density = value;
                else
                    properties[type] = value;
            }
        }
    }

    public static class MaterialLibraryPropertyList
    {
        public static string GetTechnicalMaterialPropertyName(MaterialPropertyType type)
        {
            return type.ToString();
        }
    }

    public interface IMaterial
    {
        string Name { get; set; }

        double Density { get; set; }

        bool IsFluid { get; set; }

        MaterialProperties MaterialProperties { get; set; }

        MaterialGaugeTable MaterialGaugeTable { get; set; }

        void Delete();
    }

    public interface IHasMaterial : IEvaluation
    {
        IMaterial EffectiveMaterial { get; }

        IMaterial OverrideMaterial { get; set; }
    }

    public partial interface IDocumentSettings
    {
        IEnumerable<IMaterial> Materials { get; }

        ICollection<T> GetChildren<T>();

        IList<OblaLio.Annotations.ISurfaceFinishTemplate> SurfaceFinishTemplates { get; }
    }

    public class Material : IMaterial
    {
        private readonly MaterialSettings settings;

        public Material(MaterialSettings settings, string name, double density)
        {
            this.settings = settings;
            Name = name;
            Density = density;
            MaterialProperties = new MaterialProperties();
            settings.Add(this);
        }

        public string Name { get; set; }

        public double Density { get; set; }

        public bool IsFluid { get; set; }

        public MaterialProperties MaterialProperties { get; set; }

        public MaterialGaugeTable MaterialGaugeTable { get; set; }

        public IDocumentSettings Settings
        {
            get { return settings; }
        }

        public void Delete()
        {
            settings.Remove(this);
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The settings of one document: its materials and surface finish templates.</summary>
    public partial class MaterialSettings : IDocumentSettings
    {
        private readonly List<IMaterial> materials = new List<IMaterial>();

        public IEnumerable<IMaterial> Materials
        {
            get { return materials.ToArray(); }
        }

        public ICollection<T> GetChildren<T>()
        {
            return materials.OfType<T>().ToList();
        }

        public IList<OblaLio.Annotations.ISurfaceFinishTemplate> SurfaceFinishTemplates { get; } = new List<OblaLio.Annotations.ISurfaceFinishTemplate>();

        internal void Add(IMaterial material)
        {
            materials.Add(material);
        }

        internal void Remove(IMaterial material)
        {
            materials.Remove(material);
        }
    }

    public static partial class DocumentSettings
    {
        public static IDocumentSettings GetDocumentSettings(IMaterial material)
        {
            var documentMaterial = material as Material;
            return documentMaterial == null ? null : documentMaterial.Settings;
        }

        public static IDocumentSettings GetDocumentSettings(IDesignContext context)
        {
            return ((Document)context.Document).Materials;
        }
    }

    public static class BodyMaterial
    {
        public const string UnknownMaterialName = "Unknown";

        public const double UnknownMaterialDensity = 0;

        public static IMaterial Create(IDocumentSettings settings, string name, double density)
        {
            return new Material((MaterialSettings)settings, name, density);
        }

        public static IMaterial Create(IDocumentSettings settings, string name, double density, MaterialProperties properties)
        {
            var material = Create(settings, name, density);
            material.MaterialProperties = new MaterialProperties(properties);
            return material;
        }

        /// <summary>
        /// The document's material of that name; when there is none and create is set, a new one
        /// with the density (or the unknown density), else null.
        /// </summary>
        public static IMaterial DemandMaterialByName(string name, double? density, IDesignContext context, bool create)
        {
            var document = (Document)context.Document;
            IMaterial material = document.Materials.Materials.FirstOrDefault(m => m.Name == name);
            if (material == null && create)
                material = Create(document.Materials, name, density ?? UnknownMaterialDensity);
            return material;
        }
    }

    public class MaterialFromXML
    {
        public MaterialFromXML(string name, MaterialProperties properties)
        {
            Name = name;
            MaterialProperties = properties;
        }

        public string Name { get; private set; }

        public MaterialProperties MaterialProperties { get; private set; }

        public MaterialGaugeTable GaugeTable { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>The material library shared by all documents, kept in memory.</summary>
    public static class MaterialLibraryTable
    {
        private static readonly List<MaterialFromXML> library = new List<MaterialFromXML>();

        public static ICollection<MaterialFromXML> MaterialList
        {
            get { return library.ToArray(); }
        }

        /// <summary>The library is read from memory, so there is nothing to read again.</summary>
        public static void RefreshList()
        {
        }

        /// <summary>Adds the materials whose names the library lacks; the flag tells whether any was added.</summary>
        public static void AddMaterials(IList<IMaterial> materials, out bool materialNamesChanged)
        {
            materialNamesChanged = false;
            foreach (IMaterial material in materials)
            {
                if (library.Any(m => m.Name == material.Name))
                    continue;
                library.Add(new MaterialFromXML(material.Name, new MaterialProperties(material.MaterialProperties)) { GaugeTable = material.MaterialGaugeTable });
                materialNamesChanged = true;
            }
        }
    }

    public interface IColor
    {
        Color Color { get; }
    }

    public interface IColorMaterial : IColor
    {
        string Name { get; }
    }

    /// <summary>Material previews come from the host's renderer, which the stand-in does not have.</summary>
    public static class ColorMaterials
    {
        public static bool TryGetHyperShotMaterialImage(IColorMaterial material, int size, out Image image)
        {
            image = null;
            return false;
        }
    }

    public partial interface IComponent : IEvaluation
    {
        IPart SourceOccurrence { get; }
    }

    public partial interface IPart : IHasMaterial
    {
        IEnumerable<IComponent> Components { get; }

        PartType Type { get; }

        IEnumerable<IDatum> Datums { get; }

        /// <summary>The top of the design the part lies in, whose configurations apply to it.</summary>
        IConfigurableRoot ConfigurableRoot { get; }

        /// <summary>The rounds made on the part's edges.</summary>
        IDictionary<INominalEdge, EdgeTreatment> EdgeTreatmentTable { get; }
    }

    public interface IPartOcc : IPart, IOccurrence
    {
    }

    public partial interface INominalBody : IHasMaterial
    {
        new IPart Parent { get; }
    }
}

namespace OblaLio.SheetMetal
{
    public interface ISheetMetalUnfoldInfo
    {
        IPart FoldedPart { get; }

        INominalBody FoldedBody { get; }
    }

    public static class SheetMetalUnfoldInfo
    {
        /// <summary>What a flat pattern part was unfolded from; null for a part that is no flat pattern.</summary>
        public static ISheetMetalUnfoldInfo GetUnfoldInfo(IPart part)
        {
            return part as ISheetMetalUnfoldInfo;
        }
    }
}
