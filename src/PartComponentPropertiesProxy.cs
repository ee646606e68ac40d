/*
 * Builds the property-grid model shown when one or more parts or components are selected. It
 * exposes material, beam, sheet-metal, share-topology, arrangement, component-name, document and
 * file properties, plus custom document properties and custom user attributes. The constructor
 * decides which PropertyData entries exist from the selection, the license and the option flags.
 * Each entry pairs a getter that reduces the targets to one shared value through GetCommonValue
 * with a setter that applies an edit to every target, usually by running a command per part.
 * Targets are recomputed from Targets on every access through TargetParts, TargetComponents and
 * TargetDocuments, so getters and setters always see the current selection.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Properties;
using OblaLio.SheetMetal;
using OblaLio.Commands.SheetMetal;
using OblaLio.Configurations;


#endregion

namespace OblaLio {
  /// <summary>
  /// Property proxy for a selection of IEvaluation objects. It also supplies the context menu, the
  /// bend-table names, material access for the material editor and the list of arrangements a
  /// component can switch to.
  /// </summary>
  public class PartComponentPropertiesProxy : MultiObjectProxy<IEvaluation>,
                                              IHasContextMenu,
                                              IStringValidValuesProvider<BendTableStringConverter>,
                                              IMaterialPropertiesProxy,
                                              IValidValuesProvider<IConfiguration> {
    #region Static members
    /// <summary>
    /// Read from Resources once, when the class is first initialized, so later culture changes are
    /// not reflected in these two strings.
    /// </summary>
    public static string CustomDocumentPropertiesTranslated = Resources.CustomDocumentProperties;
    public static string CustomComponentPropertiesTranslated = Resources.CustomComponentProperties;
    #endregion

    #region Public members

    /// <summary>
    /// Created only by TryAddMelmedexMeshSettingsProperties when meshing mode is on and root parts
    /// are selected; otherwise it stays null.
    /// </summary>
    PartMeshSettingsSubProxy<IEvaluation> partMeshSettingsSubProxy;

    /// <summary>
    /// Note: set the evals to an empty collection to display no properties. (Null will result in no properties when there's a multiple selection).
    /// </summary>
    public PartComponentPropertiesProxy(ICollection<IEvaluation> evals, bool modifiesDocument)
      : base(evals, modifiesDocument, true, false) {

      // Runs before any other property is added, so the mesh settings sub-proxy is built against
      // the fresh property list.
      if(IncubatorOptions.MelmedexMeshingIntegration) {
        TryAddMelmedexMeshSettingsProperties(modifiesDocument);
      }

      // The shared value is compared with true, so a selection mixing beams and non-beams, or
      // containing none, leaves isBeam false.
      bool isBeam = (bool?)GetCommonValue(evals, (eval) => GetBeamPart(eval) != null) == true;
      if(isBeam) {
        // Beam section properties are built from the profile aspects of the live targets at
        // construction time.
        BeamSectionProperties.AddBeamSectionProperties(this.Properties, GetBeamProfileAspects(), Units);
      }

      // Material, sheet metal and share topology are skipped when every target is a redline part
      // or the selection is a beam; a mixed redline selection still gets them.
      if(((bool?)GetCommonValue(evals, (eval) => eval is IRedlinePart) != true)
         && !isBeam) {

        // The material entry uses MaterialProxy as its value type with ComplexMaterialConverter,
        // and GetMaterialProps is passed both as the initial value and as the refresh getter.
        PropertyData material = new PropertyData("Material Name", OblaLio.Properties.Resources.MaterialName, typeof(MaterialProxy), OblaLio.Properties.Resources.MaterialGroup,
            OblaLio.Properties.Resources.EmptyHelp, null, typeof(ComplexMaterialConverter), GetMaterialProps(), SetMaterialProps, GetMaterialProps, null, false,
            OblaLio.Properties.Resources.ChangeMaterialProperties);
        material.ToggleExpand = true;
        Properties.Add(material);

        // Sheet Metal
        if(License.Instance.SheetMetal && !License.Instance.IsMechSpark) {
          // The sheet-metal toggle is hidden only when the shared unfolded flag is true; a null
          // result (no single shared value) is treated as false, so the toggle is shown.
          object isUnfolded = GetIsSheetMetalUnfolded();
          if(!(isUnfolded == null ? false : (bool)isUnfolded)) {
            Properties.Add(new PropertyData("Sheet Metal", OblaLio.Properties.Resources.IsSheetMetal, typeof(bool),
              OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
              GetIsSheetMetal(), SetIsSheetMetal, GetIsSheetMetal, SortOrderComparer, false, OblaLio.Properties.Resources.ChangeIsSheetMetal));
          }

          // The sheet-metal group is added only when every target shares a true IsSheetMetal
          // value; a mixed selection shows the toggle but none of the sheet-metal settings.
          object isSheetMetal = GetIsSheetMetal();
          if(isSheetMetal == null ? false : (bool)isSheetMetal) {
            AddSheetMetalComponentProperties();
          }
        }

        // Share topology is offered when the application is not embedded, or when it is embedded
        // in the Disco mode.
        if(!ApplicationHelper.Instance.IsEmbedded || ApplicationHelper.Instance.IsDisco) {
          if(!License.Instance.IsMechSpark) {
            // Four variants: option off gives an editable SharedTopologyConverter entry; option on
            // with a single-body part (non-legacy) gives a read-only string; option on in legacy
            // mode gives SharedTopologyConverter; option on, non-legacy and editable gives
            // MultiBodyConverter.
            if(!IncubatorOptions.ShareTopo) {
              Properties.Add(new PropertyData("Share Topology", OblaLio.Properties.Resources.ShareTopology, typeof(ShareTopologyType),
                OblaLio.Properties.Resources.Analysis, OblaLio.Properties.Resources.EmptyHelp, null, typeof(SharedTopologyConverter),
                GetShareTopology(), SetShareTopology, GetShareTopology, null, false, OblaLio.Properties.Resources.ChangeShareTopology));
            } else if(!IsShareTopologyEditable()) {
              // No setter and no converter are passed, so this variant only displays the current
              // share-topology value.
              Properties.Add(new PropertyData("Share Topology", OblaLio.Properties.Resources.ShareTopology, typeof(string),
                OblaLio.Properties.Resources.Analysis, OblaLio.Properties.Resources.EmptyHelp, GetShareTopology(), null, GetShareTopology, null, null));
            } else if(ShareTopologyHelper.IsLegacyShareTopology()) {
              Properties.Add(new PropertyData("Share Topology", OblaLio.Properties.Resources.ShareTopology, typeof(ShareTopologyType),
                OblaLio.Properties.Resources.Analysis, OblaLio.Properties.Resources.EmptyHelp, null, typeof(SharedTopologyConverter),
                GetShareTopology(), SetShareTopology, GetShareTopology, null, false, OblaLio.Properties.Resources.ChangeShareTopology));
            } else {
              Properties.Add(new PropertyData("Share Topology", OblaLio.Properties.Resources.ShareTopology, typeof(ShareTopologyType),
                OblaLio.Properties.Resources.Analysis, OblaLio.Properties.Resources.EmptyHelp, null, typeof(MultiBodyConverter),
                GetShareTopology(), SetShareTopology, GetShareTopology, null, false, OblaLio.Properties.Resources.ChangeShareTopology));
            }
          }
        }
      }

      // Added last, whatever the branches above chose; this method also calls Sort, which orders
      // every property added so far.
      TryAddDocumentAndComponentProperties();
    }

    /// <summary>
    /// Journal entries use the Part type name even when the selection holds components.
    /// </summary>
    public override string JournalIdentifier {
      get {
        return typeof(Part).Name;
      }
    }

    /// <summary>
    /// Gives sheet-metal properties a fixed rank: IsSheetMetal -1, K-Factor type 1, K-Factor 2,
    /// everything else 0. Any property outside the sheet-metal category, or a null, ranks 0.
    /// </summary>
    private static int GetSortOrderValue(PropertyData propertyData) {
      if(propertyData == null) {
        return 0;
      }
      if(propertyData.CategoryAttribute != Resources.SheetMetalGroup) {
        return 0;
      }
      if(propertyData.Name == Resources.IsSheetMetal) {
        return -1;
      }
      if(propertyData.Name == Resources.SheetMetalKFactorType) {
        return 1;
      }
      if(propertyData.Name == Resources.SheetMetalKFactor) {
        return 2;
      }
      return 0;
    }

    /// <summary>
    /// Sorts by rank first, then by PropertyData.DefaultCompare. Example: IsSheetMetal (-1) against
    /// K-Factor (2) returns -3, so the toggle comes first; thickness (0) against bend table (0)
    /// falls through to the default comparison.
    /// </summary>
    private static int SortOrderComparer(object firstObj, object secondObj) {
      PropertyData first = firstObj as PropertyData;
      PropertyData second = secondObj as PropertyData;
      int firstOrder = GetSortOrderValue(first);
      int secondOrder = GetSortOrderValue(second);
      if(firstOrder != secondOrder) {
        return firstOrder - secondOrder;
      }
      return PropertyData.DefaultCompare(first, second);
    }

    /// <summary>
    /// Returns the beam part behind a target: a component's SourceOccurrence, or the part itself,
    /// and only when its Type is Beam. Any other evaluation, or a non-beam part, gives null.
    /// </summary>
    public static IPart GetBeamPart(IEvaluation eval) {
      if(eval is IComponent component) {
        if(component == null || component.SourceOccurrence == null || component.SourceOccurrence.Type != PartType.Beam) {
          return null;
        } else {
          return component.SourceOccurrence;
        }
      } else if(eval is IPart part) {
        if(part.Type != PartType.Beam) {
          return null;
        } else {
          return part;
        }
      } else {
        return null;
      }
    }

    /// <summary>
    /// Rebuilds the proxy from the targets that are still live, keeping the same ModifiesDocument
    /// flag.
    /// </summary>
    public override IMultiPropertyProxy CreateRefreshedCopy() {
      ICollection<IEvaluation> validEvals = GetLiveTargets();

      if(validEvals.Count == 0) {
        return null; // if we return empty props here you can't recover from a disconnect without a selection change in between
      } else {
        return new PartComponentPropertiesProxy(validEvals, ModifiesDocument);
      }
    }

    /// <summary>
    /// Source, transform and part type are added only when at least one component is selected,
    /// since each one is read from components.
    /// </summary>
    protected override void AddDebugProperties() {
      base.AddDebugProperties();
      if(TargetComponents.Count() > 0) {
        Properties.Add(new PropertyData("Source", DebugResources.Source, typeof(string), DebugResources.DebugGroup,
            Resources.EmptyHelp, GetSource(), null, GetSource, null, null));
        Properties.Add(new PropertyData("Transform", DebugResources.Transform, typeof(string), DebugResources.DebugGroup,
            Resources.EmptyHelp, GetTransform(), null, GetTransform, null, null));
        Properties.Add(new PropertyData("Part Type", DebugResources.PartType, typeof(PartType), DebugResources.DebugGroup,
            Resources.EmptyHelp, GetPartType(), null, GetPartType, null, null));
      }
    }

    #region Beams

    /// <summary>
    /// Per target, the result is true when custom beam properties are set and false when they are
    /// not. Targets with no master, no profile aspect or no BeamProperties give null.
    /// </summary>
    public object GetCustomBeamProperties() {
      return GetCommonValueInLiveTargets((evaluation) => {
        IPart master = Occurrence.GetMaster(PartComponentPropertiesProxy.GetBeamPart(evaluation));
        if(master == null) {
          return null;
        }

        var beamProfileAspect = BeamProfileAspect.GetBeamProfileAspect(master);
        if(beamProfileAspect == null || beamProfileAspect.BeamProperties == null) {
          return null;
        } else {
          return beamProfileAspect.CustomBeamProperties != null;
        }
      });
    }

    /// <summary>
    /// Turning the flag on assigns the current BeamProperties to CustomBeamProperties; turning it
    /// off clears them to null. Targets without a master or beam properties are skipped.
    /// </summary>
    private void SetCustomBeamProperties(object value) {
      var setCustomProperties = (bool)value;
      foreach(var target in this.WalkLiveTargets()) {
        IPart master = Occurrence.GetMaster(PartComponentPropertiesProxy.GetBeamPart(target));
        if(master == null) {
          continue;
        }

        var beamProfileAspect = BeamProfileAspect.GetBeamProfileAspect(master);
        if(beamProfileAspect == null || beamProfileAspect.BeamProperties == null) {
          continue;
        }

        beamProfileAspect.CustomBeamProperties = setCustomProperties ? beamProfileAspect.BeamProperties : null;
      }
    }

    /// <summary>
    /// Lazily yields one aspect per live beam target that has a master. Unlike the getter and
    /// setter above, it does not filter out null aspects.
    /// </summary>
    private IEnumerable<BeamProfileAspect> GetBeamProfileAspects() {
      foreach(var target in this.WalkLiveTargets()) {
        IPart master = Occurrence.GetMaster(PartComponentPropertiesProxy.GetBeamPart(target));
        if(master == null) {
          continue;
        }
        yield return BeamProfileAspect.GetBeamProfileAspect(master);
      }
    }

    #endregion

    // sheet metal
    protected void AddSheetMetalComponentProperties() {
      // Properties are added in a fixed order, but their final position in the grid comes from
      // SortOrderComparer and the Sort call made later by the constructor.
      string sheetMetalGroup = Resources.SheetMetalGroup;

      // Thickness is added first because its editor depends on whether the selected material
      // carries a gauge table.
      AddThicknessProperty();

      // Inner radius uses InnerRadiusDefinitionProxy, so the grid edits a value together with its
      // type (length or factor).
      Properties.Add(new PropertyData("Inner Radius", OblaLio.Properties.Resources.SheetMetalInnerRadius, typeof(InnerRadiusDefinitionProxy),
        sheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(InnerRadiusDefinitionConverter), GetSheetMetalInnerRadiusDefinition(),
        SetSheetMetalInnerRadiusDefinition, GetSheetMetalInnerRadiusDefinition, SortOrderComparer, false,
        OblaLio.Properties.Resources.ChangeSheetMetalInnerRadius));

      Properties.Add(new PropertyData("K-Factor Type", OblaLio.Properties.Resources.SheetMetalKFactorType, typeof(KFactorType),
        sheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(SheetMetalKFactorTypeTypeConverter), GetSheetMetalKFactorType(),
        SetSheetMetalKFactorType, GetSheetMetalKFactorType, SortOrderComparer, false, OblaLio.Properties.Resources.ChangeSheetMetalKFactorType));

      // This overload takes no converter argument, so the entry is edited as a plain double and
      // passed to SetSheetMetalKFactor as a boxed double.
      Properties.Add(new PropertyData("K-Factor (for R=T)", OblaLio.Properties.Resources.SheetMetalKFactor, typeof(double),
        sheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, GetSheetMetalKFactor(), SetSheetMetalKFactor, GetSheetMetalKFactor, SortOrderComparer,
        OblaLio.Properties.Resources.ChangeSheetMetalKFactor));

      // The valid bend-table names come from this class's own
      // IStringValidValuesProvider<BendTableStringConverter>.ValidValues.
      Properties.Add(new PropertyData("Bend Table", OblaLio.Properties.Resources.SheetMetalBendTablePropertyLabel, typeof(string),
        sheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(BendTableStringConverter), GetSheetMetalBendTable(),
        SetSheetMetalBendTable, GetSheetMetalBendTable, SortOrderComparer, false, OblaLio.Properties.Resources.ChangeSheetMetalBendTable));

      Properties.Add(new PropertyData("Flatten Form Type", OblaLio.Properties.Resources.SheetMetalFlattenFormPropertyLabel, typeof(FlattenFormType),
        sheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(SheetMetalFlattenFormTypeConverter), GetSheetMetalFlattenFormType(),
        SetSheetMetalFlattenFormType, GetSheetMetalFlattenFormType, SortOrderComparer, false, OblaLio.Properties.Resources.ChangeSheetMetalFlattenFormType));
    }

    private void AddThicknessProperty() {
      // Without a gauge table, thickness is a plain string field parsed by SetSheetMetalThickness.
      if(!TryGetGaugeTable(TargetParts, out MaterialGaugeTable gaugeTable)) {
        Properties.Add(new PropertyData("Thickness", OblaLio.Properties.Resources.SheetMetalThickness, typeof(string),
        OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, GetSheetMetalThickness(), SetSheetMetalThickness,
        GetSheetMetalThickness, SortOrderComparer, OblaLio.Properties.Resources.ChangeSheetMetalThickness));
      } else {
        // Has a gauge table
        PropertyData thicknessProperty = new PropertyData("Thickness", OblaLio.Properties.Resources.SheetMetalThickness, typeof(string),
        OblaLio.Properties.Resources.SheetMetalGroup, OblaLio.Properties.Resources.EmptyHelp, GetSheetMetalThickness(), SetSheetMetalThickness,
        GetSheetMetalThickness, SortOrderComparer, OblaLio.Properties.Resources.ChangeSheetMetalThickness);

        // set up drop down to show 2 values, mm and gauge
        MultiColumnEditableComboBoxTypeEditor editor = new MultiColumnEditableComboBoxTypeEditor(2); // 2 columns (gauge and value)
        // Each gauge entry becomes one two-column row: the name formatted through the GaugeValue
        // resource, and its length in the proxy's units without the unit suffix flag set.
        foreach(MaterialGaugeTableEntry entry in gaugeTable.Entries) {
          editor.AddItem(new string[] { string.Format(Resources.GaugeValue, entry.Name), Length.Format(entry.Value, Units, false) });
        }
        // The combo editor is attached through an attribute, so the value type stays string and is
        // still parsed by the same setter.
        thicknessProperty.Attributes = new Attribute[] { new EditorInstanceAttribute(editor) };

        Properties.Add(thicknessProperty);
      }
    }

    /// <summary>
    /// Fails when the material resolved for the parts is not an IMaterial, which includes a null
    /// result, or when it has no gauge table.
    /// </summary>
    private static bool TryGetGaugeTable(ICollection<IPart> parts, out MaterialGaugeTable gaugeTable) {
      IMaterial material = MaterialPropertiesHelper.GetMaterial(parts) as IMaterial;
      if(material == null) {
        return TryGetHelper.Failed(out gaugeTable);
      }
      if(material.MaterialGaugeTable == null) {
        return TryGetHelper.Failed(out gaugeTable);
      }
      gaugeTable = material.MaterialGaugeTable;
      return true;
    }

    /// <summary>
    /// Each group is gated independently: component name needs components, arrangements need
    /// internal components of external parts, and the document and file groups need at least one
    /// part.
    /// </summary>
    private void TryAddDocumentAndComponentProperties() {
      if(TargetComponents.Count > 0) {
        Properties.Add(new PropertyData("Component Name", OblaLio.Properties.Resources.ComponentName, typeof(string),
            OblaLio.Properties.Resources.NameProperty, Resources.EmptyHelp, GetComponentName(), SetComponentName, GetComponentName,
            null, OblaLio.Properties.Resources.ChangeCategory));
      }
      if(TargetInternalComponentsOfExternalParts.Any()) {
        AddConfigurationProperties();
      }

      // Returning here skips Sort, so only the sort at the end of this method orders the grid, and
      // only when parts exist.
      if(TargetParts.Count == 0) {
        return;
      }
      // A single root part anywhere in the selection is enough to add the document group, even
      // alongside non-root parts.
      bool partIsRootPart = false;
      foreach(IPart part in TargetParts) {
        if(Part.IsRootPart(part)) {
          partIsRootPart = true;
          break;
        }
      }

      if(partIsRootPart) {
        Properties.Add(new PropertyData("Display Name", OblaLio.Properties.Resources.DisplayName, typeof(string),
            OblaLio.Properties.Resources.DocumentProperties, Resources.EmptyHelp, GetRootPartName(), SetRootPartName,
            GetRootPartName, null, OblaLio.Properties.Resources.ChangeDisplayName));

        // No setter is passed, so the document path is display-only.
        Properties.Add(new PropertyData("Document Path", OblaLio.Properties.Resources.DocumentPath, typeof(string),
            OblaLio.Properties.Resources.DocumentProperties, Resources.EmptyHelp, GetDocumentPath(), null, GetDocumentPath, null, OblaLio.Properties.Resources.ChangeCategory));

        Properties.Add(new PropertyData("Lock Name", OblaLio.Properties.Resources.LockDocumentName, typeof(bool),
            OblaLio.Properties.Resources.DocumentProperties, Resources.EmptyHelp, null, typeof(BooleanConverter),
            GetLockName(), SetLockname, GetLockName, null, false, OblaLio.Properties.Resources.ChangeUseFileName));

        Properties.Add(new PropertyData("Is Locked", OblaLio.Properties.Resources.Locked, typeof(bool),
            OblaLio.Properties.Resources.DocumentProperties, Resources.EmptyHelp, null, typeof(BooleanConverter),
            GetDocumentLocked(), SetDocumentLocked, GetDocumentLocked, null, false, OblaLio.Properties.Resources.ChangeLocked));
      }

      // File properties are hidden under the MechSpark license.
      if(!License.Instance.IsMechSpark) {
        Properties.Add(new PropertyData("Category", DocumentPropertyHelper.Category, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetCategory(), SetCategory, GetCategory,
            null, OblaLio.Properties.Resources.ChangeCategory));
        Properties.Add(new PropertyData("Content Status", DocumentPropertyHelper.ContentStatus, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetContentStatus(), SetContentStatus, GetContentStatus,
            null, OblaLio.Properties.Resources.ChangeContentStatus));
        Properties.Add(new PropertyData("Content Type", DocumentPropertyHelper.ContentType, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetContentType(), SetContentType, GetContentType,
            null, OblaLio.Properties.Resources.ChangeContentType));
        // Created, Last Printed and Modified have no setter and carry ReadOnlyAttribute.Yes, so
        // the grid shows them greyed out.
        PropertyData created = new PropertyData("Created", DocumentPropertyHelper.Created, typeof(DateTime),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetCreated(), null, GetCreated, null, null);
        created.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
        Properties.Add(created);
        Properties.Add(new PropertyData("Creator", DocumentPropertyHelper.Creator, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetCreator(), SetCreator, GetCreator, null,
            OblaLio.Properties.Resources.ChangeCreator));
        Properties.Add(new PropertyData("Description", DocumentPropertyHelper.Description, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetDescription(), SetDescription, GetDescription,
            null, OblaLio.Properties.Resources.ChangeDescription));
        Properties.Add(new PropertyData("Identifier", DocumentPropertyHelper.Identifier, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetIdentifier(), SetIdentifier, GetIdentifier,
            null, OblaLio.Properties.Resources.ChangeIdentifier));
        Properties.Add(new PropertyData("Keywords", DocumentPropertyHelper.Keywords, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetKeywords(), SetKeywords, GetKeywords,
            null, OblaLio.Properties.Resources.ChangeKeywords));
        Properties.Add(new PropertyData("Language", DocumentPropertyHelper.Language, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetLanguage(), SetLanguage, GetLanguage,
            null, OblaLio.Properties.Resources.ChangeLanguage));
        Properties.Add(new PropertyData("Last Modified By", DocumentPropertyHelper.LastModifiedBy, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetLastModifiedBy(), SetLastModifiedBy, GetLastModifiedBy,
            null, OblaLio.Properties.Resources.ChangeLastModifiedBy));
        PropertyData lastPrinted = new PropertyData("Last Printed", DocumentPropertyHelper.LastPrinted, typeof(DateTime),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetLastPrinted(), null, GetLastPrinted, null, null);
        lastPrinted.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
        Properties.Add(lastPrinted);
        PropertyData modified = new PropertyData("Modified", DocumentPropertyHelper.Modified, typeof(DateTime),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetModified(), null, GetModified, null, null);
        modified.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
        Properties.Add(modified);
        Properties.Add(new PropertyData("Revision", DocumentPropertyHelper.Revision, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetRevision(), SetRevision, GetRevision,
            null, OblaLio.Properties.Resources.ChangeRevision));
        Properties.Add(new PropertyData("Subject", DocumentPropertyHelper.Subject, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetSubject(), SetSubject, GetSubject,
            null, OblaLio.Properties.Resources.ChangeSubject));
        Properties.Add(new PropertyData("Title", DocumentPropertyHelper.Title, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetTitle(), SetTitle, GetTitle,
            null, OblaLio.Properties.Resources.ChangeTitle));
        Properties.Add(new PropertyData("Version", DocumentPropertyHelper.Version, typeof(string),
            OblaLio.Properties.Resources.FileProperties, Resources.EmptyHelp, GetVersion(), SetVersion, GetVersion,
            null, OblaLio.Properties.Resources.ChangeVersion));
      }

      Sort();
    }

    /// <summary>
    /// Builds the mesh settings sub-proxy only when the meshing-mode UI command exists and is
    /// checked, and only for the root parts in the selection.
    /// </summary>
    private void TryAddMelmedexMeshSettingsProperties(bool modifiesDocument) {
      UICommand melmedexMeshingModeCommand = UICommandManager.Instance.GetUICommand("Ami.MeshingMode");

      //If the user can't change the settings, don't show them.
      if(melmedexMeshingModeCommand == null || !(melmedexMeshingModeCommand.Checked)) {
        return;
      }

      bool hasParts = TargetParts.Count > 0;
      if(!hasParts) {
        return;
      }

      // Non-root parts are dropped, so selecting only components or sub-parts creates no
      // sub-proxy.
      List<IPart> rootParts = TargetParts.Where(Part.IsRootPart).ToList<IPart>();
      bool hasRootParts = rootParts.Any();
      if(hasRootParts) {
        partMeshSettingsSubProxy = new PartMeshSettingsSubProxy<IEvaluation>(this, rootParts.OfType<IEvaluation>().ToList<IEvaluation>(), modifiesDocument);
      }
    }


    /// <summary>
    /// Only the file-properties category starts collapsed; every other category starts expanded.
    /// </summary>
    public override bool ShowCategoryCollapsed(string categoryName) {
      return categoryName == Resources.FileProperties;
    }

    #region Configurations: Swapping arrangements

    /// <summary>
    /// Adds the arrangement selector, then one entry per parameter of each operation wrapper under
    /// the shared configuration. If no single shared configuration exists, only the selector is
    /// shown.
    /// </summary>
    private void AddConfigurationProperties() {
      Properties.Add(new PropertyData("Arrangement", "Arrangement", typeof(IConfiguration), Resources.ComponentProperties,
        Resources.EmptyHelp, null, typeof(ConfigurationConverter), GetConfiguration(), SetConfiguration, GetConfiguration,
        null, false, "Configuration Changed"));

      IConfiguration configuration = (IConfiguration)GetConfiguration();
      if(configuration != null) {
        foreach(IOperationWrapper wrapper in ((IEvaluation)configuration).GetChildren<IOperationWrapper>()) {
          foreach(IParameter parameter in ((IEvaluation)wrapper).GetChildren<IParameter>()) {
            // Each parameter gets its own ParameterSetter, so the getter and setter delegates stay
            // bound to that parameter.
            ParameterSetter setter = new ParameterSetter(this, parameter);
            // The value type is taken from the current value's runtime type, so GetParameter must
            // not return null here or GetType fails.
            Properties.Add(new PropertyData(parameter.Moniker.ToString(), parameter.ValueInfo.LongName, setter.GetParameter().GetType(),
              Resources.ComponentProperties, Resources.EmptyHelp, setter.GetParameter(), setter.SetParameter, setter.GetParameter,
              null, "Change Parameter"));
          }
        }
      }
    }

    /// <summary>
    /// Lists arrangements only when every internal component comes from the same source document. A
    /// derived document is first mapped back to its SourceDocument; a second, different document
    /// returns an empty collection.
    /// </summary>
    ICollection<IConfiguration> IValidValuesProvider<IConfiguration>.ValidValues {
      get {
        Document sourceDoc = null; // as long as all of our components are from the same source file, we can let the user change our configuration
        foreach(IComponent component in TargetInternalComponentsOfExternalParts) {
          IDocument doc = component.Source.Context.Document;
          if(doc is DerivedDocument) {
            doc = ((DerivedDocument)doc).SourceDocument;
          }
          if(sourceDoc == null) {
            sourceDoc = (Document)doc;
          } else if((object)sourceDoc != (object)doc) {
            return EmptyCollection<IConfiguration>.Default;
          }
        }

        // The configuration section is looked up in the source document's root context.
        IConfigurationSection section = (IConfigurationSection)DocManager.Instance.GetContext(sourceDoc).GetRoot(ConfigurationSection.DocSection);
        if(section == null) {
          // With no configuration section, the only choice offered is null.
          return new IConfiguration[1];
        }
        List<IConfiguration> result = new List<IConfiguration>(section.Configurations);
        // A null entry is appended as a choice; SetConfiguration turns null into a null moniker.
        result.Add(null);
        return result;
      }
    }

    /// <summary>
    /// Yields components whose master lives in the same context as the component while its Source
    /// lives in another context, i.e. placed inside this document but sourced externally.
    /// </summary>
    private IEnumerable<IComponent> TargetInternalComponentsOfExternalParts {
      get {
        foreach(IComponent target in TargetComponents) {
          if(Occurrence.GetMaster(target).Context == target.Context && target.Source.Context != target.Context) { // component inside us
            yield return target;
          }
        }
      }
    }

    /// <summary>
    /// Binds one configuration parameter to the proxy so it can be shown and edited as a grid
    /// property.
    /// </summary>
    class ParameterSetter {
      PartComponentPropertiesProxy proxy;
      readonly IParameter parameter;

      public ParameterSetter(PartComponentPropertiesProxy proxy, IParameter parameter) {
        this.proxy = proxy;
        this.parameter = parameter;
      }

      /// <summary>
      /// Reads the override stored in the shared source context, falling back to the parameter's
      /// own value. Components from different contexts give null.
      /// </summary>
      public object GetParameter() {
        IEvalContext context = (IEvalContext)PartComponentPropertiesProxy.GetCommonValue(proxy.TargetInternalComponentsOfExternalParts, c => c.Source.Context);
        if(context == null) {
          return null;
        }
        return context.GetOverrideParameter(parameter) ?? parameter.Value;
      }

      /// <summary>
      /// Updates the override list of each component whose source document is a
      /// ConfigurationDerivedDocument; any other document type is skipped.
      /// </summary>
      public void SetParameter(object value) {
        foreach(IComponent component in proxy.TargetInternalComponentsOfExternalParts) {
          ConfigurationDerivedDocument doc = component.Source.Context.Document as ConfigurationDerivedDocument;
          if(doc != null) {
            // The current overrides are copied into a new list, edited, and assigned back as a
            // whole to OverrideParameters.
            List<KeyValuePair<IMoniker<IParameter>, object>> oldParams = new List<KeyValuePair<IMoniker<IParameter>, object>>(doc.OverrideParameters);
            bool replaced = false;
            for(int i = 0; i < oldParams.Count; i++) {
              KeyValuePair<IMoniker<IParameter>, object> kvp = oldParams[i];
              // Only the first entry whose moniker resolves to this parameter is replaced; if none
              // matches, a new entry keyed by the parameter's moniker is appended.
              if(kvp.Key.ResolvesTo(parameter)) {
                oldParams[i] = new KeyValuePair<IMoniker<IParameter>, object>(kvp.Key, value);
                replaced = true;
                break;
              }
            }
            if(!replaced) {
              oldParams.Add(new KeyValuePair<IMoniker<IParameter>, object>(parameter.Moniker, value));
            }
            doc.OverrideParameters = oldParams;
          }
        }
      }
    }

    /// <summary>
    /// Reads SourceConfiguration from each internal component's source context; differing
    /// configurations give no common value.
    /// </summary>
    private object GetConfiguration() {
      return GetCommonValue(TargetInternalComponentsOfExternalParts, p => p.Source.Context.SourceConfiguration);
    }

    private void SetConfiguration(object value) {
      ICollection<IComponent> componentsThatAreParts;
      // Splits the components into those handled directly and groups keyed by configuration.
      // Direct ones get the moniker set on them; each group reuses a matching select-configuration
      // operation or creates one.
      Dictionary<IConfiguration, List<IComponent>> byConfig = Configuration.GroupByConfiguration(TargetInternalComponentsOfExternalParts, out componentsThatAreParts);
      // A null value (the "none" entry in ValidValues) passes through as a null moniker.
      IMoniker<IConfiguration> moniker = ((IConfiguration)value)?.Moniker;

      foreach(IComponent component in componentsThatAreParts) {
        Configuration.SetConfiguration(component, moniker);
      }

      foreach(KeyValuePair<IConfiguration, List<IComponent>> kvp in byConfig) {
        IOperationWrapper operation = SelectConfigurationOperation.MatchOperation(kvp.Key, kvp.Value.ToArray());
        if(operation != null) {
          // An existing operation is retargeted by overwriting its first parameter, so no
          // duplicate operation is created for the same group.
          operation.Parameters.First().Value = moniker;
        } else {
          OperationWrapper.Create(kvp.Key, new SelectConfigurationOperation(), kvp.Value.ToArray(), new IMoniker<IConfiguration>[] { moniker });
        }
      }
    }
    #endregion

    #region Override PopulateMenu and GetProperties to inject our dynamic properties

    /// <summary>
    /// Menu items are inserted at increasing indexes, so they appear in the order added. Add Custom
    /// Property is always first.
    /// </summary>
    public void PopulateMenu(ContextMenuStrip contextMenu, PropertyDescriptor selected) {
      int index = 0;
      UICommandHelper.AddMenuItem(contextMenu, index++, "AddCustomProperty", null);

      bool partIsRootPart = false;
      foreach(IPart part in TargetParts) {
        if(Part.IsRootPart(part)) {
          partIsRootPart = true;
          break;
        }
      }
      // The component-level add command appears only when no selected part is a root part.
      if(!partIsRootPart) {
        UICommandHelper.AddMenuItem(contextMenu, index++, "AddCustomComponentProperty", null);
      }
      if(selected is CustomDocumentPropertyDescriptor) {
        UICommandHelper.AddMenuItem(contextMenu, index++, "DeleteCustomProperty", null);
      }
      if(selected is CustomPartPropertyDescriptor) {
        UICommandHelper.AddMenuItem(contextMenu, index++, "DeleteCustomComponentProperty", null);
      }
    }

    /// <summary>
    /// Appends custom properties to the base descriptors at each call, so they are rebuilt from the
    /// documents and parts every time the grid asks.
    /// </summary>
    public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
      PropertyDescriptorCollection result = base.GetProperties(attributes);

      // Groups visible custom document properties by name across all target documents.
      MultiValueDictionary<string, CustomDocumentProperty> customDocumentProperties = new MultiValueDictionary<string, CustomDocumentProperty>();
      foreach(IDocument doc in this.TargetDocuments) {
        foreach(CustomDocumentProperty prop in doc.CustomProperties.Properties) {
          if(!prop.Hide) {
            customDocumentProperties.Add(prop.Name, prop);
          }
        }
      }

      int index = 0;
      foreach(var keyValuePair in customDocumentProperties) {
        // A name is shown only when its count equals the number of target documents. Example: with
        // three documents, a property found in two is hidden.
        if((keyValuePair.Value.Count == TargetDocuments.Count) && (keyValuePair.Value.Count > 0)) {
          CustomDocumentProperty prop = keyValuePair.Value.GetFirstMember();
          // The index counts only the descriptors actually added, so it runs 0, 1, 2 in display
          // order.
          result.Add(new CustomDocumentPropertyDescriptor(prop.Name, index));
          ++index;
        }
      }

      MultiValueDictionary<string, ICustomUserAttribute> customUserAttributes = new MultiValueDictionary<string, ICustomUserAttribute>();
      foreach(IPart target in TargetParts) {
        foreach(ICustomUserAttribute attribute in target.GetChildren<ICustomUserAttribute>()) {
          customUserAttributes.Add(attribute.Name, attribute);
        }
      }

      foreach(var kvp in customUserAttributes) {
        // Same rule for part attributes: with two selected parts, an attribute on only one of them
        // is not shown.
        if(kvp.Value.Count == TargetParts.Count) { // hide if not present on all selected
          result.Add(new CustomPartPropertyDescriptor(kvp.Value, kvp.Key));
        }
      }

      return result;
    }

    /// <summary>
    /// Returns the custom document property name only for a CustomDocumentPropertyDescriptor; any
    /// other descriptor gives null.
    /// </summary>
    public string GetSelectedPropertyName(PropertyDescriptor selected) {
      CustomDocumentPropertyDescriptor custom = selected as CustomDocumentPropertyDescriptor;
      return custom == null ? null : custom.CustomDocumentPropertyName;
    }

    #endregion

    #endregion

    #region Private members

    /// <summary>
    /// Material getters and setters use this filter, so redline parts never have their material
    /// read or changed.
    /// </summary>
    private IEnumerable<IPart> NonRedlineTargetParts {
      get {
        foreach(IPart part in TargetParts) {
          if(!(part is IRedlinePart)) {
            yield return part;
          }
        }
      }
    }

    /// <summary>
    /// Keeps only components that are not deleted; parts in the targets are ignored here.
    /// </summary>
    public static ICollection<IComponent> GetTargetComponents(ICollection<IEvaluation> targets) {
      Set<IComponent> components = new Set<IComponent>();
      foreach(IEvaluation instance in targets) {
        if(instance is IComponent && !instance.IsDeleted) {
          var dpComponent = (IComponent)instance;
          components.Add(dpComponent);
        }
      }

      return components;
    }

    /// <summary>
    /// A part target adds itself and a component target adds its Source, so selecting a component
    /// edits the part it points to. Deleted targets and null sources are skipped.
    /// </summary>
    public static ICollection<IPart> GetTargetParts(ICollection<IEvaluation> targets) {
      Set<IPart> parts = new Set<IPart>();
      foreach(IEvaluation component in targets) {
        if(component != null && !component.IsDeleted) {
          if(component is IPart) {
            parts.Add((IPart)component);
          }
          if(component is IComponent) {
            IPart part = ((IComponent)component).Source;
            if(part != null) {
              parts.Add(part);
            }
          }
        }
      }
      return parts;
    }

    /// <summary>
    /// Each live part contributes its context's document; deleted or null parts are skipped.
    /// </summary>
    public static ICollection<IDocument> GetTargetDocuments(ICollection<IPart> targetParts) {
      Set<IDocument> set = new Set<IDocument>();
      foreach(IPart target in targetParts) {
        if(target != null && !target.IsDeleted) {
          set.Add(target.Context.Document);
        }
      }
      return set;
    }

    /// <summary>
    /// Recomputed from TargetParts on each access, so it follows the current selection.
    /// </summary>
    public ICollection<IDocument> TargetDocuments {
      get {
        return GetTargetDocuments(TargetParts);
      }
    }

    public ICollection<IPart> TargetParts {
      get {
        return GetTargetParts(Targets);
      }
    }

    private ICollection<IComponent> TargetComponents {
      get {
        return GetTargetComponents(Targets);
      }
    }
    #endregion

    #region Material Properties

    /// <summary>
    /// Every material accessor delegates to MaterialPropertiesHelper with the non-redline parts.
    /// </summary>
    public object GetMaterialProps() {
      return MaterialPropertiesHelper.GetMaterialProps(NonRedlineTargetParts);
    }

    public object GetMaterialDensity() {
      return MaterialPropertiesHelper.GetMaterialDensity(NonRedlineTargetParts);
    }

    public object GetMaterial() {
      return MaterialPropertiesHelper.GetMaterial(NonRedlineTargetParts);
    }

    public object GetAnyMaterial() {
      return MaterialPropertiesHelper.GetAnyMaterial(NonRedlineTargetParts);
    }

    public void SetMaterialProps(object complicated) {
      MaterialPropertiesHelper.SetMaterialProps(complicated, NonRedlineTargetParts);
    }

    /// <summary>
    /// Yields the non-redline parts as IHasMaterial for the material editor.
    /// </summary>
    public IEnumerable<IHasMaterial> MaterialTargets {
      get {
        foreach(IHasMaterial target in NonRedlineTargetParts) {
          yield return target;
        }
      }
    }

    public IUnits ProxyUnits {
      get {
        return CurrentUnits;
      }
    }

    #endregion

    #region Source Properties for Debugging

    /// <summary>
    /// An empty string is shown when the components do not share one source part.
    /// </summary>
    private object GetSource() {
      IPart part = (IPart)GetCommonValue(TargetComponents, (component) => component.Source);
      return part == null ? (object)String.Empty : part.Moniker;
    }

    /// <summary>
    /// An identity transform is shown as the Identity resource text; any other shared matrix is
    /// returned as is, and null when components differ.
    /// </summary>
    private object GetTransform() {
      Matrix? m = (Matrix?)GetCommonValue(TargetComponents, (component) => component.Transform);
      return m != null && m.Value.IsIdentity ? (object)Resources.Identity : m;
    }

    /// <summary>
    /// Components without a SourceOccurrence give null for their part type.
    /// </summary>
    private object GetPartType() {
      return GetCommonValue(TargetComponents, (component) => {
        IPart part = component.SourceOccurrence;
        return part == null ? null : (object)part.Type;
      });
    }

    #endregion

    /// <summary>
    /// A part counts as sheet metal when SheetMetalBehavior returns a behavior for it.
    /// </summary>
    private object GetIsSheetMetal() {
      return GetCommonValue(TargetParts, part => SheetMetalBehavior.GetBehavior(part) != null);
    }

    private object GetIsSheetMetalUnfolded() {
      return GetCommonValue(TargetParts, part => part.Type == PartType.Unfold);
    }

    /// <summary>
    /// One command runs per non-redline part, so each part's change goes through the session's
    /// command execution.
    /// </summary>
    private void SetIsSheetMetal(object value) {
      bool isSheetMetal = (bool)value;
      foreach(IPart part in TargetParts) {
        if(part is IRedlinePart) {
          continue;
        }
        Session.Current.ExecuteCommand(new SetPartSheetMetalCommand(part, isSheetMetal));
      }
    }

    /// <summary>
    /// Shows the absolute thickness formatted in the proxy's units. A part without sheet-metal
    /// behavior contributes 0.
    /// </summary>
    private object GetSheetMetalThickness() {
      return GetCommonValue(TargetParts, (part) => {
        ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
        return behavior == null ? (object)0 : Length.Format(Math.Abs(behavior.Thickness), this);
      });
    }

    private void SetSheetMetalThickness(object value) {
      double thickness;
      // The input is parsed once as a length; unparsable text is ignored without changing any
      // part.
      if(!ModifySheetMetalPropertiesCommand.TryParseLengthArgument(this, value as string, out thickness)) {
        return;
      }

      // The same parameters object, with only Thickness set, is reused for the command on each
      // part.
      var sheetMetalInput = new ModifySheetMetalPropertiesCommand.Parameters();
      sheetMetalInput.Thickness = thickness;

      foreach(IPart part in TargetParts) {
        Session.Current.ExecuteCommand(new ModifySheetMetalPropertiesCommand(InteractionWindow.ActiveWindow, part, sheetMetalInput));
      }
    }

    /// <summary>
    /// A Value-type radius is shown as a formatted length; any other type (factor) is shown as a
    /// plain number, so 1.5 displays as "1.5". Parts without behavior give 0.
    /// </summary>
    private object GetSheetMetalInnerRadiusDefinition() {
      return GetCommonValue(TargetParts, part => {
        ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
        if(behavior != null) {
          if(behavior.InnerRadiusDefinition.Type == ValueDefinition.ValueType.Value) {
            return new InnerRadiusDefinitionProxy(Length.Format(behavior.InnerRadiusDefinition.Value, this), behavior.InnerRadiusDefinition.Type);
          } else {
            var valDef = behavior.InnerRadiusDefinition;
            return new InnerRadiusDefinitionProxy(valDef.Value.ToString(), behavior.InnerRadiusDefinition.Type);
          }
        }
        return 0;
      });
    }

    /// <summary>
    /// Factor text is parsed as a plain number, any other type as a length in the given context's
    /// units. On failure the output is 0 and the result is false.
    /// </summary>
    private bool ConvertRadius(IHasUnits designContext, string radiusString, ValueDefinition.ValueType refType, out double doubleValue) {
      if(refType == ValueDefinition.ValueType.Factor) {
        if(Value.Parse(radiusString, out doubleValue)) {
          return true;
        }
      } else {
        if(Length.Parse(radiusString, designContext, out doubleValue)) {
          return true;
        }
      }

      doubleValue = 0.0;
      return false;
    }

    /// <summary>
    /// A value that is not an InnerRadiusDefinitionProxy is ignored; the type chosen in the grid
    /// becomes the new definition's type.
    /// </summary>
    private void SetSheetMetalInnerRadiusDefinition(object value) {
      InnerRadiusDefinitionProxy innerRadius = value as InnerRadiusDefinitionProxy;
      if(innerRadius == null) {
        return;
      }
      ValueDefinition.ValueType desiredRefType = innerRadius.Type;
      foreach(IPart part in TargetParts) {
        ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
        if(behavior != null) {
          double newValue;
          // Text is parsed according to the part's current definition type, and a failure stops
          // the loop, leaving later parts unchanged.
          if(!ConvertRadius(this, innerRadius.Value, behavior.InnerRadiusDefinition.Type, out newValue)) {
            //No log to avoid spamming the user, it's an edit box.
            return;
          }
          // Zero or negative radii are rejected and also end the whole loop.
          if(newValue <= 0.0) {
            //No log to avoid spamming the user, it's an edit box.
            return;
          }
          // need to also convert the inner radius
          if(behavior.InnerRadiusDefinition.Type != desiredRefType) {
            if(behavior.InnerRadiusDefinition.Type == ValueDefinition.ValueType.Value) { // convert to factor
              newValue = behavior.InnerRadiusDefinition.Value / behavior.Thickness;
            } else { // convert to length
              newValue = behavior.InnerRadiusDefinition.Value * behavior.Thickness;
            }
          }


          // The final value and the desired type form a new definition that is sent to this part
          // through its own command.
          ValueDefinition radiusDefinition = new ValueDefinition(newValue, desiredRefType);

          var sheetMetalInput = new ModifySheetMetalPropertiesCommand.Parameters();
          sheetMetalInput.InnerRadius = radiusDefinition;


          Session.Current.ExecuteCommand(new ModifySheetMetalPropertiesCommand(InteractionWindow.ActiveWindow, part, sheetMetalInput));
        }
      }
    }

    /// <summary>
    /// Reading the K-factor also checks its range and reports a warning when it lies below
    /// Accuracy.LengthAccuracy or above 0.5.
    /// </summary>
    private object GetSheetMetalKFactor() {
      object returnedValue = GetCommonValue(TargetParts, part => {
        ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
        return behavior == null ? (object)0 : behavior.KFactor;
      });

      if(returnedValue is double) {
        double kFactor = (double)returnedValue;
        // Example: 0.6 and 0 both trigger the warning, while 0.33 does not. The check runs on
        // every read of the value.
        if(kFactor < Accuracy.LengthAccuracy || kFactor > 0.5) {
          Session.Current.StatusQueue.ReportStatus(Resources.SheetMetalInvalidKFactorValue, StatusMessageType.Warning);
        }
      }

      return returnedValue;
    }

    /// <summary>
    /// The value must be a boxed double; one parameters object holding only KFactor is applied to
    /// each part.
    /// </summary>
    private void SetSheetMetalKFactor(object value) {
      var sheetMetalInput = new ModifySheetMetalPropertiesCommand.Parameters();
      sheetMetalInput.KFactor = (double)value;
      foreach(IPart part in TargetParts) {
        Session.Current.ExecuteCommand(new ModifySheetMetalPropertiesCommand(InteractionWindow.ActiveWindow, part, sheetMetalInput));
      }
    }

    /// <summary>
    /// Parts without sheet-metal behavior give null, unlike thickness and bend table, which give 0.
    /// </summary>
    private object GetSheetMetalKFactorType() {
      return GetCommonValue(TargetParts, part => {
        ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
        return behavior == null ? null : (object)behavior.KFactorType;
      });
    }

    /// <summary>
    /// The enum value chosen in the grid is applied unchanged to every target part.
    /// </summary>
    private void SetSheetMetalKFactorType(object value) {
      var sheetMetalInput = new ModifySheetMetalPropertiesCommand.Parameters();
      sheetMetalInput.KFactorType = (KFactorType)value;

      foreach(IPart part in TargetParts) {
        Session.Current.ExecuteCommand(new ModifySheetMetalPropertiesCommand(InteractionWindow.ActiveWindow, part, sheetMetalInput));
      }
    }

    /// <summary>
    /// The current bend-table name of each part; a part without behavior contributes 0.
    /// </summary>
    private object GetSheetMetalBendTable() {
      return GetCommonValue(TargetParts, part => {
        ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
        return behavior == null ? (object)0 : behavior.BendTable;
      });
    }

    /// <summary>
    /// An empty or null name is passed to the command as null; this is what the trailing empty
    /// entry in the bend-table list selects.
    /// </summary>
    private void SetSheetMetalBendTable(object value) {
      string table = (string)value;
      string sane = String.IsNullOrEmpty(table) ? null : table;

      foreach(IPart part in TargetParts) {
        Session.Current.ExecuteCommand(new ModifySheetMetalBendTableCommand(InteractionWindow.ActiveWindow, part, sane));
      }
    }

    /// <summary>
    /// The flatten form type shared by the targets; parts without behavior give 0.
    /// </summary>
    private object GetSheetMetalFlattenFormType() {
      return GetCommonValue(TargetParts, part => {
        ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(part);
        return behavior == null ? (object)0 : behavior.FlattenFormType;
      });
    }

    /// <summary>
    /// The selected type is applied to every target part, one command per part.
    /// </summary>
    private void SetSheetMetalFlattenFormType(object value) {
      var sheetMetalInput = new ModifySheetMetalPropertiesCommand.Parameters();
      sheetMetalInput.FlattenFormType = (FlattenFormType)value;

      foreach(IPart part in TargetParts) {
        Session.Current.ExecuteCommand(new ModifySheetMetalPropertiesCommand(InteractionWindow.ActiveWindow, part, sheetMetalInput));
      }
    }

    /// <summary>
    /// Reads each component's name through CaptionHelper and reduces them to one shared value.
    /// </summary>
    private object GetComponentName() {
      return GetCommonValue(TargetComponents, (component) => CaptionHelper.GetName(component, true));

    }

    /// <summary>
    /// Sets the same name on every selected component.
    /// </summary>
    private void SetComponentName(object value) {
      string name = (string)value;
      foreach(IComponent target in TargetComponents) {
        CaptionHelper.SetName(target, name, false, true);
      }
    }

    /// <summary>
    /// Only root parts have a display name here; non-root parts give null.
    /// </summary>
    private object GetRootPartName() {
      return GetCommonValue(TargetParts, (part) => {
        if(!Part.IsRootPart(part)) {
          return null;
        }
        return Part.GetPartName(part, true);
      });
    }

    /// <summary>
    /// A null name is ignored; only root parts are renamed, each through its own RenameCommand.
    /// </summary>
    private void SetRootPartName(object value) {
      string name = (string)value;
      if(name == null) {
        return;
      }

      foreach(IPart target in TargetParts) {
        if(Part.IsRootPart(target)) {
          string currentName = Part.GetPartName(target, true); // need this since currentname returns the new name

          Session.Current.ExecuteCommand(new RenameCommand(target, currentName, name));
        }
      }
    }

    /// <summary>
    /// Returns the file path of a root part's document; non-root parts give null.
    /// </summary>
    private object GetDocumentPath() {
      return GetCommonValue(TargetParts, (part) => {
        if(!Part.IsRootPart(part)) {
          return null;
        }
        return DocManager.Instance.GetDocumentPath(part.Context.Document);
      });
    }

    private void SetDocumentPath(object value) {
    }

    /// <summary>
    /// Reads IsNameLocked from a root caption; non-root parts and other caption types give null.
    /// </summary>
    private object GetLockName() {
      return GetCommonValue(TargetParts, (part) => {
        if(!Part.IsRootPart(part)) {
          return null;
        }
        ICaption caption = CaptionHelper.GetCaption(part);
        return caption is IRootCaption ? (object)((IRootCaption)caption).IsNameLocked : null;
      });
    }

    /// <summary>
    /// Non-bool values are ignored; the flag is set directly on each root part's IRootCaption,
    /// without a command.
    /// </summary>
    private void SetLockname(object value) {
      if(!(value is bool)) {
        return;
      }

      foreach(IPart part in TargetParts) {

        if(Part.IsRootPart(part)) {
          IRootCaption caption = CaptionHelper.GetCaption(part) as IRootCaption;
          if(caption != null) {
            caption.IsNameLocked = (bool)value;
          }
        }
      }
    }

    /// <summary>
    /// Reads the lock flag of each root part's document; non-root parts give null.
    /// </summary>
    private object GetDocumentLocked() {
      return GetCommonValue(TargetParts, (part) => {
        if(!Part.IsRootPart(part)) {
          return null;
        }
        return part.Context.Document.IsLocked;
      });
    }

    /// <summary>
    /// Non-bool values are ignored; DocumentHelper locks or unlocks each root part's document.
    /// </summary>
    private void SetDocumentLocked(object value) {
      if(!(value is bool)) {
        return;
      }
      foreach(IPart part in TargetParts) {
        if(Part.IsRootPart(part)) {
          DocumentHelper.SetLocked(part.Context.Document, (bool)value);
        }
      }
    }

    /// <summary>
    /// Starts from the first body's bounding box and combines the rest with +, with skipFirst
    /// keeping the first body from being added twice. It returns the product of the box size, so a
    /// 2 by 3 by 4 box gives 24; a part with no bodies gives 0.
    /// </summary>
    private double GetPartVolume(IPart part) {
      if(part.WalkAllBodies.Count() > 0) {
        Box partBox = part.WalkAllBodies.FirstOrDefault().GetBoundingBox(Matrix.Identity);
        int skipFirst = 0;
        foreach(var body in part.WalkAllBodies) {
          if(skipFirst != 0) {
            partBox = partBox + body.GetBoundingBox(Matrix.Identity);
          }
          skipFirst++;
        }
        Vector size = partBox.Size;
        return size.X * size.Y * size.Z;
      }
      return 0;
    }

    #region Share Topology

    /// <summary>
    /// Scan and point-cloud parts give null. With the ShareTopo option on, any null shared value is
    /// shown as MultiBodyParts.
    /// </summary>
    private object GetShareTopology() {
      object returnedValue = GetCommonValue(TargetParts, (part) => {
        switch(part.Type) {
          case PartType.LightWeightScan: return null;
          case PartType.PointCloud: return null;
          default: return part.ShareTopology;
        }
      });
      if(IncubatorOptions.ShareTopo && null == returnedValue) {
        return ShareTopologyType.MultiBodyParts;
      } else {
        return returnedValue;
      }
    }

    /// <summary>
    /// Legacy mode is always editable; otherwise one single-body part makes the setting read-only.
    /// </summary>
    private bool IsShareTopologyEditable() {
      // Always allow them to access single body parts
      if(ShareTopologyHelper.IsLegacyShareTopology()) {
        return true;
      }

      foreach(IPart part in TargetParts) {
        if(part.ShareTopology == ShareTopologyType.SingleBody) {
          // One or more single body causes readonly access
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Non-ShareTopologyType values are ignored; scan and point-cloud parts are left unchanged.
    /// </summary>
    private void SetShareTopology(object value) {
      if(!(value is ShareTopologyType)) {
        return;
      }
      bool undoAdded = false;

      foreach(IPart target in TargetParts) {
        switch(target.Type) {
          case PartType.LightWeightScan: break;
          case PartType.PointCloud: break;
          default:
            if(IncubatorOptions.ShareTopo) {
              // With the ShareTopo option on, a change from or to SingleBody is applied only in
              // legacy mode; in non-legacy mode that part is skipped.
              if((target.ShareTopology == ShareTopologyType.SingleBody) || ((ShareTopologyType)value == ShareTopologyType.SingleBody)) {
                if(!ShareTopologyHelper.IsLegacyShareTopology()) {
                  break;
                }
                // The active root part is flagged HasLegacyShareTopology at most once per call,
                // however many parts change.
                if(!undoAdded) {
                  IPart acviteRootPart = CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow);
                  if(acviteRootPart != null) {
                    acviteRootPart.HasLegacyShareTopology = true;
                    undoAdded = true;
                  }
                }
              }
            }
            target.ShareTopology = (ShareTopologyType)value;
            break;
        }
      }
    }

    #endregion

    /// <summary>
    /// Each file-property getter reads the same field from every target part's document and reduces
    /// it to one shared value.
    /// </summary>
    private object GetCategory() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Category);
    }
    /// <summary>
    /// Each file-property setter runs EditDocumentPropertyCommand once per target part, so parts
    /// sharing a document each send the edit.
    /// </summary>
    private void SetCategory(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.Category, value);
      }
    }
    private object GetContentStatus() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.ContentStatus);
    }
    private void SetContentStatus(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.ContentStatus, value);
      }
    }
    private object GetContentType() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.ContentType);
    }
    private void SetContentType(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.ContentType, value);
      }
    }
    /// <summary>
    /// Created has no setter; the constructor marks its entry read-only.
    /// </summary>
    private object GetCreated() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Created);
    }
    private object GetCreator() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Creator);
    }
    private void SetCreator(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.Creator, value);
      }
    }
    private object GetDescription() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Description);
    }
    private void SetDescription(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.Description, value);
      }
    }
    private object GetIdentifier() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Identifier);
    }
    private void SetIdentifier(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.Identifier, value);
      }
    }
    private object GetKeywords() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Keywords);
    }
    private void SetKeywords(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.Keywords, value);
      }
    }
    private object GetLanguage() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Language);
    }
    private void SetLanguage(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.Language, value);
      }
    }
    private object GetLastModifiedBy() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.LastModifiedBy);
    }
    private void SetLastModifiedBy(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.LastModifiedBy, value);
      }
    }
    /// <summary>
    /// Last Printed and Modified are also read-only and have no setter.
    /// </summary>
    private object GetLastPrinted() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.LastPrinted);
    }
    private object GetModified() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Modified);
    }
    private object GetRevision() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Revision);
    }
    private void SetRevision(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.Revision, value);
      }
    }
    private object GetSubject() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Subject);
    }
    private void SetSubject(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.Subject, value);
      }
    }
    private object GetTitle() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Title);
    }
    private void SetTitle(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.Title, value);
      }
    }
    private object GetVersion() {
      return GetCommonValue(TargetParts, (part) => part.Context.Document.Properties.Version);
    }
    private void SetVersion(object value) {
      foreach(IPart part in TargetParts) {
        EditDocumentPropertyCommand.Execute(InteractionWindow.ActiveWindow, part, DocumentPropertyName.Version, value);
      }
    }

    #region IStringValidValuesProvider<BendTableStringConverter> Members
    /// <summary>
    /// Returns the bend-table names sorted, with an empty string appended last so the grid can
    /// offer a "no table" choice.
    /// </summary>
    System.Collections.ICollection IStringValidValuesProvider<BendTableStringConverter>.ValidValues {
      get {
        try {
          ICollection<BendTable> tables = BendTableDB.BendTables;
          List<string> stringValues = new List<string>(tables.Count);
          foreach(BendTable table in tables) {
            stringValues.Add(table.Name);
          }
          stringValues.Sort();
          // Added after the sort so the empty choice always stays at the end of the list.
          stringValues.Add(""); //Add the empty string for use with the ParameterInfo empty string setting
          return stringValues;
        } catch(BendTableLoadException e) {
          Session.Current.StatusQueue.ReportStatus(e.Message, StatusMessageType.Error);
          return new List<string>();
        } catch(CommandException e) {
          Session.Current.StatusQueue.ReportStatus(e.Message, StatusMessageType.Error);
          return new List<string>();
        }
      }
    }
    #endregion
  }
}
