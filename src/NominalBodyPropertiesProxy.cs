/*
 * Builds the property-grid rows shown for a selection of nominal bodies and supplies the getter
 * and setter callbacks each row uses. The constructor chooses which groups of rows to add from the
 * selected bodies and from global state: the meshing-mode UI command, licence and incubator flags,
 * cross-section hatching, and enclosure aspects. Each row is registered as a PropertyData that
 * carries a key name, display text, value type, category and delegates. Getters mostly fold one
 * value over the live targets or their masters. Setters either execute a command through
 * Session.Current or replace entries in hatch cosmetics tables and then refresh the active
 * window's scenes. CreateRefreshedCopy reruns the whole constructor on the bodies that are still
 * live, so the row set matches the current state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using OblaLio.Annotation;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.GraphicsInterface;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Geometry;

namespace OblaLio
{
    #region NominalBodyPropertiesProxy class

    /// <summary>
    /// Represents a collection of nominal body properties.
    /// </summary>
    public class NominalBodyPropertiesProxy : MultiObjectProxy<INominalBody>, IMaterialPropertiesProxy
    {
        /// <summary>
        /// Key name passed as the first PropertyData argument of the tessellation row. It is public
        /// and static but not readonly, so other code can read it to refer to that row, and any
        /// assignment changes the key used by proxies built afterwards.
        /// </summary>
        public static string TessellationJournalName = "Tessellation Quality Level";
        /// <summary>
        /// Key name of the Color row, used the same way as TessellationJournalName. The same caveat
        /// applies: it is a mutable static field, so reassigning it affects every proxy constructed
        /// later.
        /// </summary>
        public static string ColorJournalName = "Color";

        /// <summary>
        /// Assigned once in the constructor, where the tessellation row is built and added to
        /// Properties. In the shown code it is read only inside the constructor.
        /// </summary>
        private PropertyData tesselationPropertyData;
        /// <summary>
        /// Set only when the meshing-mode UI command exists and is checked at construction time.
        /// Otherwise it stays null for the life of this proxy, because the field is readonly and
        /// the constructor is the only place that can assign it.
        /// </summary>
        private readonly BodyMeshSettingsSubProxy<INominalBody> bodyMeshSettingsSubProxy;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NominalBodyPropertiesProxy"/> class.
        /// </summary>
        /// <param name="nomBodies">A collection of nominal design bodies whose properties are to be displayed.</param>
        public NominalBodyPropertiesProxy(ICollection<INominalBody> nomBodies, bool modifiesDocument)
            : base(nomBodies, modifiesDocument, true, false)
        {
            // we use UICommandManager to get this so we can look to see whether we
            // are in the "Mesh" context or not.
            UICommand command = UICommandManager.Instance.GetUICommand("Ami.MeshingMode");
            // GetUICommand can yield null when no command is registered under that name. In that
            // case no mesh-settings sub-proxy is created, exactly as when the command exists but
            // is unchecked.
            if (command != null)
            {
                // The Checked state is sampled once, here. Toggling meshing mode later does not
                // add or remove the sub-proxy on this instance; only a new proxy, for example one
                // from CreateRefreshedCopy, reflects the change.
                if (command.Checked)
                {
                    // OfType<IEvaluation>() silently drops any selected body that does not
                    // implement IEvaluation. The sub-proxy's list can therefore be shorter than
                    // nomBodies. This proxy is passed in as the owner, together with the same
                    // modifiesDocument flag.
                    this.bodyMeshSettingsSubProxy = new BodyMeshSettingsSubProxy<INominalBody>(this, nomBodies.OfType<IEvaluation>().ToList(), modifiesDocument);
                }
            }

            #region Common properties

            // The Color row gets its initial value by calling GetColor() now, and it also passes
            // GetColor as the delegate for later reads. Compared with the Thickness row's argument
            // order, the slot that holds a setter there holds null here. The row is typed as
            // ColorHelper<IColor>, matching the helper objects GetColor returns.
            PropertyData colorPropertyData = new PropertyData(ColorJournalName, OblaLio.Properties.Resources.Color, typeof(ColorHelper<IColor>),
                                                              OblaLio.Properties.Resources.AppearanceGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                              GetColor(), null, GetColor, null, OblaLio.Properties.Resources.ChangeColor);
            // The Style row uses the same short overload as Color: an initial value computed now,
            // then null in the setter slot, then GetStyle as the reader. The undo text is
            // ChangeColor, the same resource the Color row uses.
            PropertyData stylePropertyData = new PropertyData("Style", OblaLio.Properties.Resources.Style, typeof(string),
                                                              OblaLio.Properties.Resources.AppearanceGroup, OblaLio.Properties.Resources.EmptyHelp, GetStyle(),
                                                              null, GetStyle, null, OblaLio.Properties.Resources.ChangeColor);
            // Uses the longer overload, which takes a converter type. The initial-value slot is
            // null here, unlike the material row, so no tessellation value is computed during
            // construction; SetTessellationQuality and GetTessellationQuality fill the setter and
            // getter slots. The display text comes from DebugResources, not Resources.
            tesselationPropertyData = new PropertyData(TessellationJournalName, OblaLio.Properties.DebugResources.BodyTessellationQuality, typeof(TessellationQualityProxy),
                                                       OblaLio.Properties.Resources.AppearanceGroup, OblaLio.Properties.Resources.EmptyHelp, null, typeof(TessellationQualityConverter), null,
                                                       SetTessellationQuality, GetTessellationQuality,
                                                       null, false, "Set Tesselation");
            // Material row. Its value type is MaterialProxy and it is converted with
            // ComplexMaterialConverter. The current material props are read immediately for the
            // initial value, and writes go through SetMaterialProps to every live target master.
            PropertyData materialPointer = new PropertyData("Material Name", OblaLio.Properties.Resources.MaterialName,
                                                            typeof(MaterialProxy), OblaLio.Properties.Resources.MaterialGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                            null, typeof(ComplexMaterialConverter), GetMaterialProps(), SetMaterialProps,
                                                            GetMaterialProps, null, false, OblaLio.Properties.Resources.ChangeMaterialProperties);
            // ToggleExpand is set on this row alone among the rows built in this constructor.
            materialPointer.ToggleExpand = true;

            // add the common properties
            Properties.Add(colorPropertyData);
            Properties.Add(stylePropertyData);
            Properties.Add(tesselationPropertyData);
            Properties.Add(materialPointer);

            // All three tests look at the nomBodies passed in, not at the live targets. A body
            // deleted after construction does not change which groups were added until the proxy
            // is rebuilt.
            bool allOpenBodies = AllOpenBodies(nomBodies);
            // Null, rather than an empty list, means no subdivision bodies. The SubDiv section
            // below tests for null for that reason.
            List<INominalBody> subDivNomBodies = GetSubDivBodies(nomBodies);
            // The Icepak rows further down need both this helper's verdict and a licence or
            // incubator flag.
            bool isIcepakBodySelected = Commands.FindFixHelper.AllIcepakBodies(nomBodies);

            #region Midsurface Properties

            // midsurface properties
            if (allOpenBodies)
            {

                // Computed once and used twice: as the Thickness row's initial value, and below as
                // one of the conditions that make the driving-dimension row read-only. Null means
                // the bodies share no thickness.
                object midsurfaceThickness = GetMidsurfaceThickness();
                // The Thickness row is typed as string. The text the user types is parsed by
                // SetMidsurfaceThickness, and the value is displayed through
                // GetMidsurfaceThickness.
                Properties.Add(new PropertyData("Thickness", OblaLio.Properties.Resources.Thickness, typeof(string),
                                                OblaLio.Properties.Resources.MidsurfaceGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                midsurfaceThickness, SetMidsurfaceThickness, GetMidsurfaceThickness,
                                                null, OblaLio.Properties.Resources.ChangeThickness));

                // The offset-type row goes through MidSurfaceOffsetTypeConverter, and its initial
                // value is read now from the live target masters.
                Properties.Add(new PropertyData("OffsetType", OblaLio.Properties.Resources.OffsetType, typeof(MidSurfaceOffsetType),
                                                OblaLio.Properties.Resources.MidsurfaceGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                null, typeof(MidSurfaceOffsetTypeConverter), GetMidsurfaceOffsetType(),
                                                SetMidsurfaceOffsetType, GetMidsurfaceOffsetType,
                                                null, false, OblaLio.Properties.Resources.ChangeOffsetType));

                // The active window is read once here for the licence-and-tool test. Later reads
                // by the getter and setter of the driving-dimension row look up the active window
                // again at call time.
                IHostWindow window1 = InteractionWindow.ActiveWindow;
                // The driving-dimension row is added only under this licence and only while a
                // selection tool is active; with no active window there is no row, as in the getter.
                if (License.Instance.IsMelmedex && window1?.ActiveTool is ISelectionTool)
                {
                    // Null when the bodies disagree or when any readiness test in the getter
                    // fails. True when the selection tool reports that its dimension action button
                    // is disabled.
                    object hasMidsurfaceDrivingDim = GetHasMidsurfaceDrivingDim();
                    // Boolean row shown through BooleanConverter. Writing true to it runs
                    // CreateMidsurfaceDrivingDim; writing false does nothing there.
                    PropertyData midsurfaceDrivingDimPropertyData = new PropertyData("Driving Dimension", OblaLio.Properties.Resources.MidSurfaceDrivingDim, typeof(bool),
                                                                                     OblaLio.Properties.Resources.MidsurfaceGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                                     null, typeof(BooleanConverter),
                                                                                     hasMidsurfaceDrivingDim, CreateMidsurfaceDrivingDim,
                                                                                     GetHasMidsurfaceDrivingDim, null, false, OblaLio.Properties.Resources.MidSurfaceCreateDrivingDim);

                    // no thickness or already a driving dim then disable the ability to create driving dim
                    if (hasMidsurfaceDrivingDim == null || Convert.ToBoolean(hasMidsurfaceDrivingDim) || midsurfaceThickness == null)
                    {
                        // Assigning Attributes replaces the whole array with a single
                        // ReadOnlyAttribute.Yes. Example: if the bodies have no common thickness,
                        // midsurfaceThickness is null, so the row appears but cannot be edited.
                        midsurfaceDrivingDimPropertyData.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    }

                    Properties.Add(midsurfaceDrivingDimPropertyData);
                }
            }

            #endregion

            #region SubDiv Properties
            // subdiv properties
            if (subDivNomBodies != null)
            {
                // GetCommonRenderStyle with a list keeps the first display style it meets among
                // the subdivision bodies and returns null as soon as a different one is found.
                object subDCommonRenderStyle = GetCommonRenderStyle(subDivNomBodies);
                // The initial-value slot is null and the getter is the parameterless
                // GetCommonRenderStyle overload. That overload walks the live target masters
                // rather than the subDivNomBodies list built in the constructor. The value type
                // and the converter type are both SubDivRenderStyleConverter.
                Properties.Add(new PropertyData("SubDivRenderStyle", OblaLio.Properties.Resources.SubDivRenderStyle, typeof(SubDivRenderStyleConverter),
                                                OblaLio.Properties.Resources.AppearanceGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                null, typeof(SubDivRenderStyleConverter), null, SetSubDivRenderStyle, GetCommonRenderStyle,
                                                null, false, OblaLio.Properties.Resources.ChangeSubDivRenderStyle));
            }

            #endregion

            #region Icepak Body Group
            // common properties for Icepak object types
            bool incubatorIcepak = IncubatorOptions.IcepakTools;

            // Either the licence flag or the incubator option is enough, but a qualifying
            // selection is always required. Example: a licensed session whose selection fails
            // AllIcepakBodies gets no Icepak rows at all.
            if ((License.Instance.IsMelmedex || incubatorIcepak) && isIcepakBodySelected)
            {
                // Every Icepak row passes IcepakSortOrderComparer in the comparer slot. This is
                // how rows in IcepakGroup get the fixed ranks assigned in IcepakGetSortOrderValue
                // instead of the default order.
                PropertyData icepakObjectType = new PropertyData("Object Type",
                                                                  OblaLio.Properties.Resources.IcepakObjectType, typeof(string),
                                                                  OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                  GetIcepakObjectType(), null, GetIcepakObjectType,
                                                                  IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                // The Icepak rows have no setter and are all marked read-only, so this group only
                // reports values taken from the Icepak body aspects.
                icepakObjectType.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                Properties.Add(icepakObjectType);

                // Shape row. It is built like the Object Type row and is ranked 2, so it sorts
                // directly after Object Type.
                PropertyData icepakShapeType = new PropertyData("Shape",
                                                                OblaLio.Properties.Resources.IcepakShape, typeof(string),
                                                                OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                GetIcepakShapeType(), null, GetIcepakShapeType,
                                                                IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                icepakShapeType.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                Properties.Add(icepakShapeType);

                // The hub radius, shroud radius and case height rows appear only when the helper
                // reports a selection made only of fan bodies.
                if (Commands.FindFixHelper.HasOnlyFanBodies(nomBodies))
                {
                    // Hub radius row, ranked 3. Its getter formats the radius only for bodies with
                    // fan geometry and yields null for any other body.
                    PropertyData icepakFanHubRadius = new PropertyData("Fan Hub Radius",
                                                                      OblaLio.Properties.Resources.IcepakFanHubRadius, typeof(string),
                                                                      OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                      GetIcepakFanHubRadius(), null, GetIcepakFanHubRadius,
                                                                      IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                    icepakFanHubRadius.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    Properties.Add(icepakFanHubRadius);

                    // Shroud radius row, ranked 4. It is read through GetHubOrShroudRadius with
                    // isHubRadius set to false.
                    PropertyData icepakFanShroudRadius = new PropertyData("Fan Shroud Radius",
                                                                          OblaLio.Properties.Resources.IcepakFanShroudRadius, typeof(string),
                                                                          OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                          GetIcepakFanShroudRadius(), null, GetIcepakFanShroudRadius,
                                                                          IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                    icepakFanShroudRadius.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    Properties.Add(icepakFanShroudRadius);

                    // Case height row, ranked 5, read through FindFixHelper.GetFanCaseHeight.
                    PropertyData icepakFanCaseHeight = new PropertyData("Fan Case Height",
                                                                        OblaLio.Properties.Resources.IcepakFanCaseHeight, typeof(string),
                                                                        OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                        GetIcepakFanHeight(), null, GetIcepakFanHeight,
                                                                        IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                    icepakFanCaseHeight.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    Properties.Add(icepakFanCaseHeight);
                }

                // Whether the grille ratio row appears is decided wholly by this FindFixHelper
                // test on nomBodies.
                if (Commands.FindFixHelper.DisplayGrilleFreeAreaRatioProperty(nomBodies))
                {
                    // The ratio row is typed as Percentage, while its getter returns a rounded
                    // double, substituting 0.5 when the stored ratio is negative.
                    PropertyData icepakGrilleFreeAreaRatio = new PropertyData("Grille Free Area Ratio",
                                                                              OblaLio.Properties.Resources.IcepakGrilleFreeAreaRatio, typeof(Percentage),
                                                                              OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                              GetIcepakGrilleFreeAreaRatio(), null, GetIcepakGrilleFreeAreaRatio,
                                                                              IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                    icepakGrilleFreeAreaRatio.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    Properties.Add(icepakGrilleFreeAreaRatio);
                }

                // The six enclosure-bound rows are added only when the helper reports a selection
                // made only of enclosure bodies. They are ranked 7 to 12 in X, Y, Z order, min
                // before max.
                if (Commands.FindFixHelper.HasOnlyEnclosureBodies(nomBodies))
                {
                    // Each bound row differs only in the EnclosureBoundary member its getter
                    // passes to FindFixHelper.GetEnclosureProperties.
                    PropertyData icepakEnclosureXMin = new PropertyData("Enclosure XMin",
                                                                        OblaLio.Properties.Resources.IcepakEnclosureXMin, typeof(string),
                                                                        OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                        GetIcepakEnclosureXMin(), null, GetIcepakEnclosureXMin,
                                                                        IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                    icepakEnclosureXMin.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    Properties.Add(icepakEnclosureXMin);

                    PropertyData icepakEnclosureXMax = new PropertyData("Enclosure XMax",
                                                                        OblaLio.Properties.Resources.IcepakEnclosureXMax, typeof(string),
                                                                        OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                        GetIcepakEnclosureXMax(), null, GetIcepakEnclosureXMax,
                                                                        IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                    icepakEnclosureXMax.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    Properties.Add(icepakEnclosureXMax);

                    PropertyData icepakEnclosureYMin = new PropertyData("Enclosure YMin",
                                                                        OblaLio.Properties.Resources.IcepakEnclosureYMin, typeof(string),
                                                                        OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                        GetIcepakEnclosureYMin(), null, GetIcepakEnclosureYMin,
                                                                        IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                    icepakEnclosureYMin.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    Properties.Add(icepakEnclosureYMin);

                    PropertyData icepakEnclosureYMax = new PropertyData("Enclosure YMax",
                                                                        OblaLio.Properties.Resources.IcepakEnclosureYMax, typeof(string),
                                                                        OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                        GetIcepakEnclosureYMax(), null, GetIcepakEnclosureYMax,
                                                                        IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                    icepakEnclosureYMax.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    Properties.Add(icepakEnclosureYMax);

                    PropertyData icepakEnclosureZMin = new PropertyData("Enclosure ZMin",
                                                                        OblaLio.Properties.Resources.IcepakEnclosureZMin, typeof(string),
                                                                        OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                        GetIcepakEnclosureZMin(), null, GetIcepakEnclosureZMin,
                                                                        IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                    icepakEnclosureZMin.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    Properties.Add(icepakEnclosureZMin);

                    PropertyData icepakEnclosureZMax = new PropertyData("Enclosure ZMax",
                                                                        OblaLio.Properties.Resources.IcepakEnclosureZMax, typeof(string),
                                                                        OblaLio.Properties.Resources.IcepakGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                                        GetIcepakEnclosureZMax(), null, GetIcepakEnclosureZMax,
                                                                        IcepakSortOrderComparer, OblaLio.Properties.Resources.IcepakChange);
                    icepakEnclosureZMax.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
                    Properties.Add(icepakEnclosureZMax);
                }
            }
            #endregion

            // Sort is called after the common, midsurface, SubDiv and Icepak rows are added. The
            // hatch, enclosure and Disco rows are appended after this call.
            Sort();

            #region Hatch Properties
            // hatching properties
            if (SomeBodiesAreCrossected(nomBodies))
            {
                // The three hatch rows are typed as string. Their getters format the shared value
                // and their setters parse the typed text, throwing CommandException when the text
                // is invalid.
                Properties.Add(new PropertyData("Angle", OblaLio.Properties.Resources.HatchAngle, typeof(string),
                                                OblaLio.Properties.Resources.CrossHatchingGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                GetHatchAngle(), SetHatchAngle, GetHatchAngle, null, OblaLio.Properties.Resources.ChangeHatchAngle));

                // Spacing is shown and edited as a length. Changing it also rescales each body's
                // phase so the absolute offset is kept where possible.
                Properties.Add(new PropertyData("Spacing", OblaLio.Properties.Resources.HatchSpacing, typeof(string),
                                                OblaLio.Properties.Resources.CrossHatchingGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                GetHatchSpacing(), SetHatchSpacing, GetHatchSpacing, null, OblaLio.Properties.Resources.ChangeHatchSpacing));

                // The Offset row shows phase times spacing, a length, even though the cosmetics
                // store the phase as a fraction of the spacing.
                Properties.Add(new PropertyData("Offset", OblaLio.Properties.Resources.HatchPhase, typeof(string),
                                                OblaLio.Properties.Resources.CrossHatchingGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                GetHatchPhase(), SetHatchPhase, GetHatchPhase, null, OblaLio.Properties.Resources.ChangeHatchPhase));
            }
            #endregion

            // Enclosure rows are added only when every live enclosure aspect has the same
            // EnclosureType.
            AddEnclosureProperties();

            #endregion

            #region Disco Group
            // The Volume row is added only in the Disco application mode, without a setter, and
            // uses the short overload with no comparer.
            if (ApplicationHelper.Instance.IsDisco)
            {
                Properties.Add(new PropertyData("Volume", OblaLio.Properties.Resources.DiscoVolume, typeof(double),
                                                OblaLio.Properties.Resources.DiscoPropertiesGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                GetVolume(), null, GetVolume, null));
            }
            #endregion
        }

        /// <summary>
        /// Adds the enclosure Type row and then the cushion rows for the one enclosure type that
        /// all live enclosure aspects share. If the aspects disagree, or there are none,
        /// ContainsEnclosures fails and nothing is added. The cushion getters cast each aspect's
        /// Cushion to the class matching that shared type, so they depend on this all-same test
        /// being made first.
        /// </summary>
        private void AddEnclosureProperties()
        {
            EnclosureType enclosureType;
            if (ContainsEnclosures(out enclosureType))
            {
                Properties.Add(new PropertyData("Type", OblaLio.Properties.Resources.EnclosureType, typeof(EnclosureType),
                                                OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                null, typeof(EnclosureTypeConverter), GetEnclosureType(), SetEnclosureType,
                                                GetEnclosureType, null, false, OblaLio.Properties.Resources.ChangeEnclosureType));

                switch (enclosureType)
                {
                    case EnclosureType.Box:
                        // Box enclosures get six cushion rows, one for each end of each axis. All
                        // six setters go through SetBoxCushion with their own axis and end.
                        Properties.Add(new PropertyData("Custion -X", OblaLio.Properties.Resources.CushionXLow, typeof(string),
                                                        OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                        GetBoxCushionXLow(), SetBoxCushionXLow, GetBoxCushionXLow,
                                                        null, OblaLio.Properties.Resources.ChangeHatchPhase));
                        Properties.Add(new PropertyData("Custion +X", OblaLio.Properties.Resources.CushionXHigh, typeof(string),
                                                        OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                        GetBoxCushionXHigh(), SetBoxCushionXHigh, GetBoxCushionXHigh,
                                                        null, OblaLio.Properties.Resources.ChangeHatchPhase));
                        Properties.Add(new PropertyData("Cushion -Y", OblaLio.Properties.Resources.CushionYLow, typeof(string),
                                                        OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                        GetBoxCushionYLow(), SetBoxCushionYLow, GetBoxCushionYLow,
                                                        null, OblaLio.Properties.Resources.ChangeHatchPhase));
                        Properties.Add(new PropertyData("Cushion +Y", OblaLio.Properties.Resources.CushionYHigh, typeof(string),
                                                        OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                        GetBoxCushionYHigh(), SetBoxCushionYHigh, GetBoxCushionYHigh,
                                                        null, OblaLio.Properties.Resources.ChangeHatchPhase));
                        Properties.Add(new PropertyData("Cushion -Z", OblaLio.Properties.Resources.CushionZLow, typeof(string),
                                                        OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                        GetBoxCushionZLow(), SetBoxCushionZLow, GetBoxCushionZLow,
                                                        null, OblaLio.Properties.Resources.ChangeHatchPhase));
                        Properties.Add(new PropertyData("Cushion +Z", OblaLio.Properties.Resources.CushionZHigh, typeof(string),
                                                        OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                        GetBoxCushionZHigh(), SetBoxCushionZHigh, GetBoxCushionZHigh,
                                                        null, OblaLio.Properties.Resources.ChangeHatchPhase));
                        break;
                    // A cylinder has three independent values: the low and high ends along its
                    // axis and a radius. Each setter rebuilds the whole cushion, keeping the other
                    // two values.
                    case EnclosureType.Cylinder:
                        Properties.Add(new PropertyData("Cushion -Axis", OblaLio.Properties.Resources.CushionAxisLow, typeof(string),
                                                        OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                        GetCylinderCushionAxisLow(), SetCylinderCushionAxisLow, GetCylinderCushionAxisLow,
                                                        null, OblaLio.Properties.Resources.ChangeHatchPhase));
                        Properties.Add(new PropertyData("Cushion +Axis", OblaLio.Properties.Resources.CushionAxisHigh, typeof(string),
                                                        OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                        GetCylinderCushionAxisHigh(), SetCylinderCushionAxisHigh, GetCylinderCushionAxisHigh,
                                                        null, OblaLio.Properties.Resources.ChangeHatchPhase));
                        Properties.Add(new PropertyData("Cushion radius", OblaLio.Properties.Resources.CushionRadius, typeof(string),
                                                        OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                        GetCylinderCushionRadius(), SetCylinderCushionRadius, GetCylinderCushionRadius,
                                                        null, OblaLio.Properties.Resources.ChangeHatchPhase));
                        break;
                    // A sphere has a radius only, so a single row is added.
                    case EnclosureType.Sphere:
                        Properties.Add(new PropertyData("Cushion radius", OblaLio.Properties.Resources.CushionRadius, typeof(string),
                                                        OblaLio.Properties.Resources.EnclosureGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                        GetSphereCushionRadius(), SetSphereCushionRadius, GetSphereCushionRadius,
                                                        null, OblaLio.Properties.Resources.ChangeHatchPhase));
                        break;
                    // Custom, and any other value, falls through here, leaving only the Type row
                    // for that selection.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true if some of the nomBodies are hatched in a cross section
        /// </summary>
        bool SomeBodiesAreCrossected(IEnumerable<INominalBody> nomBodies)
        {
            // Returns true at the first body that appears as a key in the unversioned hatch
            // cosmetics of any cross-section in its drawing view. Bodies without a drawing view
            // are skipped. An empty selection returns false, so the hatch rows are not added.
            // Example: two bodies where only the second is hatched in one cross-section returns
            // true on the second body. The Count tests guard the loops and ContainsKey against
            // absent or empty tables.
            foreach (INominalBody nomBody in nomBodies)
            {
                IDrawingView drawingView = DrawingViewHelper.TryGetView(nomBody);
                if (drawingView != null)
                {
                    if ((drawingView.CrossSectionInfoTable != null) && (drawingView.CrossSectionInfoTable.Count > 0))
                    {
                        foreach (KeyValuePair<ICrossSection, IViewCrossSectionInfo> kvp in drawingView.CrossSectionInfoTable)
                        {
                            if (kvp.Value.UnversionedHatchCosmeticsTable != null &&
                                kvp.Value.UnversionedHatchCosmeticsTable.Count > 0 &&
                                kvp.Value.UnversionedHatchCosmeticsTable.ContainsKey(nomBody)
                                )
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region CreateRefreshedCopy()

        /// <summary>
        /// Creates a new instance of NominalBodyPropertiesProxy with the same bodies as this one.
        /// This forces a rebuild of the LiveObjects.
        /// </summary>
        /// <returns>A new IMultiPropertyProxy or null.</returns>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            // GetLiveTargets is asked fresh, so bodies deleted since this proxy was built are left
            // out of the copy.
            ICollection<INominalBody> bodies = GetLiveTargets();
            if (bodies.Count == 0)
            {
                // With no live bodies left there is nothing to show, so null is returned instead
                // of an empty proxy.
                return null;
            }

            // Rerunning the constructor re-evaluates the meshing-mode command, the licence and
            // incubator flags, the hatching tests and the enclosure tests. The copy can therefore
            // have a different set of rows. ModifiesDocument is carried over unchanged.
            return new NominalBodyPropertiesProxy(bodies, this.ModifiesDocument);
        }

        #endregion

        /// <summary>
        /// Calls the base implementation first, so the base debug rows come before these. The rows
        /// added here all have a null setter and read their values through
        /// GetCommonValueInLiveTargets.
        /// </summary>
        protected override void AddDebugProperties()
        {
            base.AddDebugProperties();

            // Reads IDesignBody.Type. The getter casts each body to IDesignBody, which throws
            // InvalidCastException for a body that does not implement that interface.
            Properties.Add(new PropertyData("Body Type", OblaLio.Properties.DebugResources.DesignBodyType, typeof(DesignBodyType),
                                            OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp,
                                            GetDesignBodyType(), null, GetDesignBodyType, null));

            Properties.Add(new PropertyData("Closed Body", OblaLio.Properties.DebugResources.IsClosedBody, typeof(bool),
                                            OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp,
                                            GetIsClosedBody(), null, GetIsClosedBody, null));
            // Typed as string, but its getter returns the modeler body object taken from the
            // body's IBodyForm.
            Properties.Add(new PropertyData("Modeler Body", OblaLio.Properties.DebugResources.ModelerBody, typeof(string),
                                            OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp,
                                            GetModelerBodyId(), null, GetModelerBodyId, null));
            // Face and edge counts are read from the nominal body's Faces and Edges collections.
            Properties.Add(new PropertyData("Number of Faces", OblaLio.Properties.DebugResources.FaceCount, typeof(int),
                                            OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp,
                                            GetFaceCount(), null, GetFaceCount, null));
            Properties.Add(new PropertyData("Number of Edges", OblaLio.Properties.DebugResources.EdgeCount, typeof(int),
                                            OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp,
                                            GetEdgeCount(), null, GetEdgeCount, null));

            // The three Melmedex id rows are shown only when the modelling or meshing integration
            // option is switched on.
            if (IsModelingEnabled())
            {
                // These three rows use literal display text, not resource strings, and are typed
                // as int. Their getters return strings, with an empty string whenever the lookup
                // yields nothing.
                Properties.Add(new PropertyData("Melmedex Reference ID", "Melmedex Reference ID", typeof(int),
                                                OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                GetMelmedexModelingReferenceId(), null, GetMelmedexModelingReferenceId, null));
                Properties.Add(new PropertyData("Melmedex Part ID", "Melmedex Part ID", typeof(int),
                                                OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                GetMelmedexModelingPartId(), null, GetMelmedexModelingPartId, null));
                Properties.Add(new PropertyData("Melmedex TOPO ID", "Melmedex TOPO ID", typeof(int),
                                                OblaLio.Properties.DebugResources.DebugGroup, OblaLio.Properties.Resources.EmptyHelp,
                                                GetMelmedexModelingTopoId(), null, GetMelmedexModelingTopoId, null));
            }
        }

        #region IsModelingEnabled

        /// <summary>
        /// True when either incubator option is on. Both flags are read on every call, so the
        /// result follows the current option values.
        /// </summary>
        bool IsModelingEnabled()
        {
            bool incubatorModeling = IncubatorOptions.MelmedexModelingIntegration;
            bool incubatorMeshing = IncubatorOptions.MelmedexMeshingIntegration;
            return incubatorModeling || incubatorMeshing;
        }

        #endregion

        #region AllOpenBodies()

        /// <summary>
        /// Returns true if all the bodies specified are surfaces.
        /// </summary>
        static bool AllOpenBodies(IEnumerable<INominalBody> nomBodies)
        {
            // An empty sequence returns true, because no body fails either test. That means an
            // empty selection would still get the midsurface rows. A deleted body fails at once,
            // before NominalBody.IsSurface is consulted.
            foreach (INominalBody nomBody in nomBodies)
            {
                if (nomBody.IsDeleted)
                {
                    return false;
                }
                if (!NominalBody.IsSurface(nomBody))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region GetSubDivBodies()

        /// <summary>
        /// Returns the bodies that are subdivision bodies, or null if there are none
        /// </summary>
        static List<INominalBody> GetSubDivBodies(IEnumerable<INominalBody> nomBodies)
        {
            // A deleted body is skipped before its Form is cast to IBodyForm. A body that is not
            // deleted must have an IBodyForm, or the cast throws InvalidCastException.
            List<INominalBody> subDivBodies = new List<INominalBody>();
            foreach (INominalBody nomBody in nomBodies)
            {
                // if not deleted and design subDiv object
                if (!nomBody.IsDeleted && ((IBodyForm)nomBody.Form).Body is ISubDivBody)
                {
                    subDivBodies.Add(nomBody);
                }
            }

            // Returning null instead of an empty list is what the constructor's null test relies
            // on to leave out the SubDiv row.
            return subDivBodies.Count > 0 ? subDivBodies : null;
        }

        #endregion

        #region GetMidsurfaceThickness()

        /// <summary>
        /// Returns a string containing a description of the nominal body's common thickness or
        /// null if no common thickness exists.
        /// </summary>
        object GetMidsurfaceThickness()
        {
            // Runs over the live target masters. A body contributes null when it is not an
            // INominalMidsurfaceBody or has no common thickness; otherwise it contributes a length
            // string formatted with this proxy's units. PropertiesHelper.GetCommonValue combines
            // the per-body results.
            return PropertiesHelper.GetCommonValue<INominalBody>(WalkLiveTargetMasters(),
                                                nomBody =>
                                                {
                                                    INominalMidsurfaceBody nomMidsurfaceBody = nomBody as INominalMidsurfaceBody;
                                                    if (nomMidsurfaceBody == null)
                                                    {
                                                        return null;
                                                    }

                                                    double thickness;
                                                    if (!nomMidsurfaceBody.TryGetCommonThickness(out thickness))
                                                    {
                                                        return null;
                                                    }
                                                    // Length.Format is given this proxy, so the
                                                    // thickness text follows the units the proxy
                                                    // reports.
                                                    return Length.Format(thickness, this);
                                                });
        }

        #endregion

        #region GetCommonRenderStyle()

        /// <summary>
        /// Bodies whose form holds no ISubDivBody are skipped. The first style found becomes the
        /// candidate, and a later style that differs ends the walk with null. Example: styles A, A
        /// gives A, while A, B returns null at the second body. An empty list, or one with no
        /// subdivision bodies, gives null.
        /// </summary>
        object GetCommonRenderStyle(List<INominalBody> subDNomBodies)
        {
            object returnValue = null;
            foreach (INominalBody nomBody in subDNomBodies)
            {
                ISubDivBody subDivBody = ((IBodyForm)nomBody.Form).Body as ISubDivBody;
                if (subDivBody != null)
                {
                    object tempValue = ((ISubDivBodyInternal)subDivBody).GetDisplayStyle();

                    // A null style does not end the search. The next body's style becomes the
                    // candidate instead, so a leading null never forces the result to null by
                    // itself.
                    if (returnValue == null)
                    {
                        returnValue = tempValue;
                    }
                    else if (returnValue != tempValue)
                    {
                        return null;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Same fold as the list overload, but over the live target masters. This is the overload
        /// the SubDiv row uses as its getter, so reads made after construction follow the current
        /// bodies.
        /// </summary>
        object GetCommonRenderStyle()
        {
            object returnValue = null;
            foreach (INominalBody nomBody in WalkLiveTargetMasters())
            {
                ISubDivBody subDivBody = ((IBodyForm)nomBody.Form).Body as ISubDivBody;
                if (subDivBody != null)
                {
                    object tempValue = ((ISubDivBodyInternal)subDivBody).GetDisplayStyle();

                    if (returnValue == null)
                    {
                        returnValue = tempValue;
                    }
                    else if (returnValue != tempValue)
                    {
                        return null;
                    }
                }
            }

            return returnValue;
        }

        #endregion

        #region SetMidsurfaceThickness()

        /// <summary>
        /// Turns the typed text into an optional thickness and sends it to
        /// ConvertMidsurfaceBodiesCommand for all targets. Text that is empty or blank after
        /// trimming, and any value that is not a string, becomes 0. Text that does not parse, or
        /// parses to a length Accuracy treats as negative, leaves the value null. The command is
        /// executed in every case, with 0, the parsed length or null. Example: "   " trims to an
        /// empty string, so a thickness of 0 is sent.
        /// </summary>
        void SetMidsurfaceThickness(object value)
        {
            double thickness;
            double? thickness2 = null;
            string str = value as string;
            // Trimming happens only after the null or empty check, so Trim is never called on
            // null. The second check then catches text that was only whitespace.
            if (!string.IsNullOrEmpty(str))
            {
                str = str.Trim();
            }

            if (!string.IsNullOrEmpty(str))
            {
                // Length.Parse uses this proxy for units, and a negative length is rejected
                // through Accuracy.LengthIsNegative rather than by a plain comparison with zero.
                if (Length.Parse(str, this, out thickness) && !Accuracy.LengthIsNegative(thickness))
                {
                    thickness2 = thickness;
                }
            }
            else
            {
                thickness2 = 0;
            }
            // Uses Targets, not the live targets, converted to IEvaluation, and passes the current
            // active window. The trailing true is passed through to the command.
            Session.Current.ExecuteCommand(new ConvertMidsurfaceBodiesCommand(InteractionWindow.ActiveWindow, CollectionHelper.ConvertAll<INominalBody, IEvaluation>(Targets), thickness2, true));
        }

        #endregion

        #region GetOffset()

        /// <summary>
        /// A body contributes its BodyOffsetType when it is an INominalMidsurfaceBody, and null
        /// otherwise. GetCommonValue combines these per-body values into the row's value.
        /// </summary>
        object GetMidsurfaceOffsetType()
        {
            return PropertiesHelper.GetCommonValue<INominalBody>(WalkLiveTargetMasters(),
                                                nomBody =>
                                                {
                                                    INominalMidsurfaceBody nomMidsurfaceBody = nomBody as INominalMidsurfaceBody;
                                                    if (nomMidsurfaceBody != null)
                                                    {
                                                        return nomMidsurfaceBody.BodyOffsetType;
                                                    }

                                                    return null;
                                                });
        }

        #endregion

        #region SetOffset()

        void SetMidsurfaceOffsetType(object value)
        {
            // Unboxing throws InvalidCastException unless value is a boxed MidSurfaceOffsetType.
            MidSurfaceOffsetType newBodyOffsetType = (MidSurfaceOffsetType)value;

            // A single ChangeMidsurfaceOffsetTypeCommand covers all targets, converted to
            // IEvaluation, so the change is applied by one command execution.
            Session.Current.ExecuteCommand(new ChangeMidsurfaceOffsetTypeCommand(InteractionWindow.ActiveWindow, CollectionHelper.ConvertAll<INominalBody, IEvaluation>(Targets), newBodyOffsetType, true));
        }

        #endregion

        #region GetHasMidsurfaceDrivingDim()

        /// <summary>
        /// A body contributes null, which hides the value, when it is not a midsurface body, when
        /// there is no active window, when the active tool is not an ISelectionTool, or when that
        /// tool is not an IHasToolProxy. Otherwise it contributes the negation of
        /// EnableDimensionActionButton. True therefore means the button is disabled, which the
        /// constructor treats as a reason to make the row read-only.
        /// </summary>
        object GetHasMidsurfaceDrivingDim()
        {
            return PropertiesHelper.GetCommonValue<INominalBody>(WalkLiveTargetMasters(),
                                                nomBody =>
                                                {
                                                    if (!(nomBody is INominalMidsurfaceBody))
                                                    {
                                                        return null;
                                                    }

                                                    // The window is looked up per body and at call time,
                                                    // so the result follows the tool active when the
                                                    // grid reads the row, not the tool active when the
                                                    // row was built.
                                                    IInteractionWindow window = InteractionWindow.ActiveWindow;

                                                    if (window == null)
                                                    {
                                                        return null;
                                                    }

                                                    // not in the selection tool so hide
                                                    if (!(window.ActiveTool is ISelectionTool))
                                                    {
                                                        return null;
                                                    }

                                                    var hasDisablePropertyEnable = window.ActiveTool as IHasToolProxy;
                                                    if (hasDisablePropertyEnable == null)
                                                    {
                                                        return null;
                                                    }

                                                    return !hasDisablePropertyEnable.EnableDimensionActionButton;
                                                });
        }

        #endregion

        #region SetSubDivRenderStyle()

        void SetSubDivRenderStyle(object value)
        {
        }

        #endregion

        #region CreateMidsurfaceDrivingDim()

        /// <summary>
        /// Acts only when the new value converts to true and at least one live target is a
        /// midsurface body. The window, the tool and EnableDimensionActionButton are checked again
        /// here because they may have changed since the row was built. When they allow it and the
        /// chosen context has a primary or secondary selection, a CreateNamedSelectionGroupCommand
        /// is executed for that context.
        /// </summary>
        void CreateMidsurfaceDrivingDim(object value)
        {
            if (Convert.ToBoolean(value))
            {
                if (WalkLiveTargets().Any<INominalBody>(b => b is INominalMidsurfaceBody))
                {
                    // Stays false unless every step of the window and tool test succeeds, so a
                    // missing window or a tool of another kind returns early below.
                    bool enableMidSurfaceDrivingDimension = false;

                    IInteractionWindow window = InteractionWindow.ActiveWindow;

                    if (window != null && window.ActiveTool is ISelectionTool)
                    {
                        var hasDisablePropertyEnable = window.ActiveTool as IHasToolProxy;
                        if (hasDisablePropertyEnable != null)
                        {
                            enableMidSurfaceDrivingDimension = hasDisablePropertyEnable.EnableDimensionActionButton;
                        }
                    }

                    if (!enableMidSurfaceDrivingDimension)
                    {
                        return;
                    }

                    // At this point window is not null, because enableMidSurfaceDrivingDimension
                    // can only have become true inside the window != null branch.
                    IInteractionContext newContext = window.RootContext;
                    IPart part = CurrentPartHelper.GetCurrentPart(window);
                    if (part != null)
                    {
                        // When a current part exists, the root context is wrapped in a
                        // ConvertingContext for that part. The selection counts are then read
                        // through that wrapper.
                        newContext = new ConvertingContext(window.RootContext, part);
                    }

                    // Both selections count. Example: no primary selection and two secondary items
                    // gives 2, so the command still runs; zero in both skips it.
                    if (newContext.Selection.Count + newContext.SecondarySelection.Count > 0)
                    {
                        CreateNamedSelectionGroupCommand command = new CreateNamedSelectionGroupCommand(window, newContext, true, true);
                        Session.Current.ExecuteCommand(command);
                    }
                }
            }
        }

        #endregion

        #region Material Functions

        /// <summary>
        /// Gets a MaterialProps Object
        /// </summary>
        public object GetMaterialProps()
        {
            // The material members all pass the live target masters to MaterialPropertiesHelper.
            // Results and writes therefore apply to masters rather than to occurrence bodies.
            return MaterialPropertiesHelper.GetMaterialProps<INominalBody>(WalkLiveTargetMasters());
        }

        /// <summary>
        /// Gets any Physical Properties Density
        /// </summary>
        public object GetMaterialDensity()
        {
            // Density is read through the helper from the same master sequence used by
            // GetMaterialProps.
            return MaterialPropertiesHelper.GetMaterialDensity<INominalBody>(WalkLiveTargetMasters());
        }

        /// <summary>
        /// Gets a material
        /// </summary>
        public object GetMaterial()
        {
            // Returns whatever MaterialPropertiesHelper.GetMaterial resolves for the live target
            // masters.
            return MaterialPropertiesHelper.GetMaterial<INominalBody>(WalkLiveTargetMasters());
        }

        /// <summary>
        /// Will return a valid material if that is what is assigned to the object, even if it is overriden
        /// to have a different density and compressibility
        /// </summary>
        public object GetAnyMaterial()
        {
            // Delegates to GetAnyMaterial, whose summary says it still reports the assigned
            // material when density or compressibility are overridden.
            return MaterialPropertiesHelper.GetAnyMaterial<INominalBody>(WalkLiveTargetMasters());
        }

        /// <summary>
        /// Sets any properties in the complicated object for the nominal bodies
        /// </summary>
        public void SetMaterialProps(object complicated)
        {
            // Writes through the helper to the live target masters. The material row uses this as
            // its setter.
            MaterialPropertiesHelper.SetMaterialProps<INominalBody>(complicated, WalkLiveTargetMasters());
        }

        /// <summary>
        /// Inherited to return targets of type IHasMaterial instead of INominalBody
        /// </summary>
        public IEnumerable<IHasMaterial> MaterialTargets
        {
            get
            {
                // Lazy iterator: the masters are walked afresh each time the sequence is
                // enumerated. The explicitly typed foreach casts each master to IHasMaterial and
                // throws InvalidCastException for one that does not implement it.
                foreach (IHasMaterial target in WalkLiveTargetMasters())
                {
                    yield return target;
                }
            }
        }
        #endregion

        #region IMaterialPropertiesProxy Members
        /// <summary>
        /// Return the ProxyUnits for this
        /// </summary>
        public IUnits ProxyUnits
        {
            // Returns the static CurrentUnits of the generic base class, not a value stored on
            // this instance.
            get { return MultiObjectProxy<INominalBody>.CurrentUnits; }
        }
        #endregion

        #region GetIcepakEnclosureXMax()

        /// <summary>
        /// Get the Maximum X coordinate of enclosure.
        /// </summary>
        object GetIcepakEnclosureXMax()
        {
            // Bodies without an Icepak aspect contribute null. The others contribute
            // FindFixHelper's value for the MaxX boundary, formatted with Units.
            // GetCommonValueInLiveTargets combines these per-body results.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                return Commands.FindFixHelper.GetEnclosureProperties(nomBody, Commands.FindFixHelper.EnclosureBoundary.MaxX,
                                                                     Units);
            });
        }

        #endregion

        #region GetIcepakEnclosureXMin()

        /// <summary>
        /// Get the Min X coordinate of enclosure.
        /// </summary>
        object GetIcepakEnclosureXMin()
        {
            // Same as the XMax getter, but asks for the MinX boundary.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                return Commands.FindFixHelper.GetEnclosureProperties(nomBody, Commands.FindFixHelper.EnclosureBoundary.MinX,
                                                                     Units);
            });
        }

        #endregion

        #region GetIcepakEnclosureYMax()

        /// <summary>
        /// Get the Maximum Y coordinate of enclosure.
        /// </summary>
        object GetIcepakEnclosureYMax()
        {
            // Same pattern for the MaxY boundary.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                return Commands.FindFixHelper.GetEnclosureProperties(nomBody, Commands.FindFixHelper.EnclosureBoundary.MaxY,
                                                                     Units);
            });
        }

        #endregion

        #region GetIcepakEnclosureYMin()

        /// <summary>
        /// Get the Min Y coordinate of enclosure.
        /// </summary>
        object GetIcepakEnclosureYMin()
        {
            // Same pattern for the MinY boundary.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                return Commands.FindFixHelper.GetEnclosureProperties(nomBody, Commands.FindFixHelper.EnclosureBoundary.MinY,
                                                                     Units);
            });
        }

        #endregion

        #region GetIcepakEnclosureZMax()

        /// <summary>
        /// Get the Max Z coordinate of enclosure.
        /// </summary>
        object GetIcepakEnclosureZMax()
        {
            // Same pattern for the MaxZ boundary.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                return Commands.FindFixHelper.GetEnclosureProperties(nomBody, Commands.FindFixHelper.EnclosureBoundary.MaxZ,
                                                                     Units);
            });
        }

        #endregion

        #region GetIcepakEnclosureZMin()

        /// <summary>
        /// Get the Min Z coordinate of enclosure.
        /// </summary>
        object GetIcepakEnclosureZMin()
        {
            // Same pattern for the MinZ boundary.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                return Commands.FindFixHelper.GetEnclosureProperties(nomBody, Commands.FindFixHelper.EnclosureBoundary.MinZ,
                                                                     Units);
            });
        }

        #endregion

        #region GetModelerBodyId()

        object GetModelerBodyId()
        {
            // Yields the modeler body object held by each body's IBodyForm. The cast throws
            // InvalidCastException when Form is not an IBodyForm.
            return GetCommonValueInLiveTargets((nomBody) => ((IBodyForm)nomBody.Form).Body);
        }

        #endregion

        #region GetVolume()

        object GetVolume()
        {
            // The volume from TryGetVolume is formatted as a cubed length with a local copy of
            // Units. The Boolean result of TryGetVolume is not consulted, so whatever value volume
            // holds after the call is what gets formatted.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                double volume;
                nomBody.TryGetVolume(out volume);

                double? cubedVolume = volume;
                if (cubedVolume != null)
                {
                    return Length.Format((double)cubedVolume, Units.CreateLocalCopy().Cubed,
                                          true, Length.FormatOptions.Default);
                }
                return volume;
            });
        }

        #endregion

        #region GetIsClosedBody()

        object GetIsClosedBody()
        {
            // Reaches IsClosedBody through two casts: Form to IBodyForm, then Body to
            // IBodyWithFacesInternal. Either cast throws if the body does not match.
            return GetCommonValueInLiveTargets((nomBody) => ((IBodyWithFacesInternal)((IBodyForm)nomBody.Form).Body).IsClosedBody);
        }

        #endregion

        #region GetDesignBodyType()

        object GetDesignBodyType()
        {
            // Casts each nominal body to IDesignBody to read its Type.
            return GetCommonValueInLiveTargets((nomBody) => ((IDesignBody)nomBody).Type);
        }

        #endregion

        #region GetFaceCount()

        object GetFaceCount()
        {
            // Reads Faces.Count for each live target.
            return GetCommonValueInLiveTargets((nomBody) => nomBody.Faces.Count);
        }

        #endregion

        #region GetEdgeCount()

        object GetEdgeCount()
        {
            // Reads Edges.Count for each live target.
            return GetCommonValueInLiveTargets((nomBody) => nomBody.Edges.Count);
        }

        #endregion

        #region GetColor()

        object GetColor()
        {
            // Each body yields a new ColorHelper. It wraps the surface color's ColorMaterial when
            // SurfaceColor finds one. Otherwise it wraps a SimpleColor taken from
            // AppearanceHelper, which uses the active window's VisualOverrides, or null overrides
            // when no window is active.
            return GetCommonValueInLiveTargets(nomBody =>
                                               {
                                                   IColorHelper colorHelper;

                                                   ISurfaceColor surfaceColor;
                                                   if (SurfaceColor.TryGetSurfaceColor(nomBody, out surfaceColor))
                                                   {
                                                       colorHelper = new ColorHelper<IColorMaterial>(surfaceColor.ColorMaterial);
                                                   }
                                                   else
                                                   {

                                                       IInteractionWindow window = InteractionWindow.ActiveWindow;
                                                       colorHelper = new ColorHelper<SimpleColor>(new SimpleColor(AppearanceHelper.GetColor(nomBody, window == null ? null : window.VisualOverrides)));
                                                   }
                                                   return colorHelper;
                                               });
        }

        #endregion

        #region GetStyle()

        object GetStyle()
        {
            // Builds a style label for each body by comparing its displayed color with its layer
            // color and checking its fill style. Example: a body drawn in its layer's color but
            // not shaded yields ByLayer followed by ", " and ByStyle. A body in a different color
            // that is shaded yields ByColor alone.
            return GetCommonValueInLiveTargets(nomBody =>
                                               {
                                                   IInteractionWindow window = InteractionWindow.ActiveWindow;
                                                   Color layerColor = nomBody.Layer.Color;
                                                   Color nomBodyColor = AppearanceHelper.GetColor(nomBody, window == null ? null : window.VisualOverrides);
                                                   FillStyle fillStyle = AppearanceHelper.GetFillStyle(nomBody);

                                                   string styleProperty = OblaLio.Properties.Resources.ByLayer;
                                                   // Colors are compared through ToArgb, so two colors
                                                   // with the same channel values count as equal even
                                                   // when they were built differently.
                                                   if (layerColor.ToArgb() != nomBodyColor.ToArgb())
                                                   {
                                                       styleProperty = OblaLio.Properties.Resources.ByColor;
                                                   }
                                                   if (fillStyle != FillStyle.Shaded)
                                                   {
                                                       // The ByStyle part is appended to whichever of
                                                       // ByLayer or ByColor was chosen. This keeps the two
                                                       // tests independent.
                                                       styleProperty = String.Format("{0}, {1}", styleProperty, OblaLio.Properties.Resources.ByStyle);
                                                   }
                                                   return styleProperty;
                                               });
        }

        #endregion

        #region GetIcepakObjectType()

        object GetIcepakObjectType()
        {
            // Bodies without an Icepak aspect contribute null. Every other body is mapped to one
            // label per object kind.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                // Each regular type and its Inverse variant share one label, as do Wall with
                // ThermalWall and Block with BlockInternal. Example: an Opening and an
                // InverseOpening yield the same label, so a selection of the two can show a common
                // value.
                switch (icepakAspect.ObjectType)
                {
                    case IcepakObjectType.Opening:
                    case IcepakObjectType.InverseOpening:
                        return OblaLio.Properties.Resources.IcepakObjectOpening;

                    case IcepakObjectType.Grille:
                    case IcepakObjectType.InverseGrille:
                        return OblaLio.Properties.Resources.IcepakObjectGrille;

                    case IcepakObjectType.Source:
                    case IcepakObjectType.InverseSource:
                        return OblaLio.Properties.Resources.IcepakObjectSource;

                    case IcepakObjectType.PCB:
                        return OblaLio.Properties.Resources.IcepakObjectPCB;

                    case IcepakObjectType.Enclosure:
                        return OblaLio.Properties.Resources.IcepakObjectEnclosure;

                    case IcepakObjectType.Plate:
                        return OblaLio.Properties.Resources.IcepakObjectPlate;

                    case IcepakObjectType.Wall:
                    case IcepakObjectType.ThermalWall:
                        return OblaLio.Properties.Resources.IcepakObjectWall;

                    case IcepakObjectType.Block:
                    case IcepakObjectType.BlockInternal:
                        return OblaLio.Properties.Resources.IcepakObjectBlock;

                    case IcepakObjectType.Fan:
                        return OblaLio.Properties.Resources.IcepakObjectFan;

                    case IcepakObjectType.Conductivity:
                    case IcepakObjectType.InverseConductivity:
                        return OblaLio.Properties.Resources.IcepakObjectResistance;

                    // HeterogeneousSolid is shown with the IcepakObjectNone label, not a label of
                    // its own.
                    case IcepakObjectType.HeterogeneousSolid:
                        return OblaLio.Properties.Resources.IcepakObjectNone;

                    // Any ObjectType not listed above, including values added to the enum later,
                    // shows the IcepakUnknown label instead of failing.
                    default:
                        return OblaLio.Properties.Resources.IcepakUnknown;
                }
            });
        }

        #endregion

        #region GetIcepakShapeType()

        object GetIcepakShapeType()
        {
            // Maps each GeometryType to a resource label. Bodies without an Icepak aspect
            // contribute null, and unlisted geometry types show IcepakUnknown.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                switch (icepakAspect.GeometryType)
                {
                    case IcepakGeometryType.AxisAlignedRectangle:
                        return OblaLio.Properties.Resources.IcepakShapeAxisAlignedRectangle;
                    case IcepakGeometryType.Circle:
                        return OblaLio.Properties.Resources.IcepakShapeCircle;
                    case IcepakGeometryType.InclinedRectangle:
                        return OblaLio.Properties.Resources.IcepakShapeInclinedRectangle;
                    case IcepakGeometryType.TwoDimensionalPolygon:
                        return OblaLio.Properties.Resources.IcepakShapeTwoDimensionalPolygon;
                    case IcepakGeometryType.AxisAlignedBox:
                        return OblaLio.Properties.Resources.IcepakShapeAxisAlignedBox;
                    case IcepakGeometryType.Cylinder:
                        return OblaLio.Properties.Resources.IcepakShapeCylinder;
                    case IcepakGeometryType.Ellipsoid:
                        return OblaLio.Properties.Resources.IcepakShapeEllipsoid;
                    case IcepakGeometryType.EllipticalCylinder:
                        return OblaLio.Properties.Resources.IcepakShapeEllipticalCylinder;
                    case IcepakGeometryType.ThreeDimensionalPolygon:
                        return OblaLio.Properties.Resources.IcepakShapeThreeDimensionalPolygon;
                    case IcepakGeometryType.FacetedMedium:
                        return OblaLio.Properties.Resources.IcepakShapeFacetedMedium;
                    case IcepakGeometryType.FacetedVeryCoarse:
                            return OblaLio.Properties.Resources.IcepakShapeFacetedVeryCoarse;
                    case IcepakGeometryType.FacetedCoarse:
                        return OblaLio.Properties.Resources.IcepakShapeFacetedCoarse;
                    case IcepakGeometryType.FacetedFine:
                        return OblaLio.Properties.Resources.IcepakShapeFacetedFine;
                    case IcepakGeometryType.FacetedVeryFine:
                        return OblaLio.Properties.Resources.IcepakShapeFacetedVeryFine;
                    case IcepakGeometryType.AnnularCylinder:
                        return OblaLio.Properties.Resources.IcepakShapeAnnularCylinder;
                    case IcepakGeometryType.Frustum:
                        return OblaLio.Properties.Resources.IcepakShapeFrustum;
                    case IcepakGeometryType.AnnularFrustum:
                        return OblaLio.Properties.Resources.IcepakShapeAnnularFrustum;
                    case IcepakGeometryType.Fan:
                        return OblaLio.Properties.Resources.IcepakShapeFan;
                    // The Enclosure geometry type reuses the IcepakObjectEnclosure resource, the
                    // same text the Object Type row shows for enclosures.
                    case IcepakGeometryType.Enclosure:
                        return OblaLio.Properties.Resources.IcepakObjectEnclosure;
                    default:
                        return OblaLio.Properties.Resources.IcepakUnknown;
                }
            });
        }

        #endregion

        #region GetIcepakFanShroudRadius()

        object GetIcepakFanShroudRadius()
        {
            // Yields a formatted shroud radius only for bodies with fan geometry, and null for
            // other Icepak bodies and for bodies without an aspect. Formatting uses a local copy
            // of Units with the false flag.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                if (Commands.FindFixHelper.IsIcepakFanGeometry(nomBody))
                {
                    return Length.Format(Commands.FindFixHelper.GetHubOrShroudRadius(nomBody, isHubRadius: false),
                                         Units.CreateLocalCopy(), false);
                }

                return null;
            });
        }

        #endregion

        #region GetIcepakFanHubRadius()

        object GetIcepakFanHubRadius()
        {
            // Same as the shroud getter, but asks for the hub radius by passing isHubRadius: true.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                if (Commands.FindFixHelper.IsIcepakFanGeometry(nomBody))
                {
                    return Length.Format(Commands.FindFixHelper.GetHubOrShroudRadius(nomBody, isHubRadius: true),
                                         Units.CreateLocalCopy(), false);
                }

                return null;
            });
        }

        #endregion

        #region GetIcepakFanHeight()

        object GetIcepakFanHeight()
        {
            // Formats FindFixHelper.GetFanCaseHeight for fan geometry and yields null otherwise.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                if (Commands.FindFixHelper.IsIcepakFanGeometry(nomBody))
                {
                    return Length.Format(Commands.FindFixHelper.GetFanCaseHeight(nomBody),
                                         Units.CreateLocalCopy(), false);
                }

                return null;
            });
        }

        #endregion

        #region GetIcepakGrilleFreeAreaRatio()

        object GetIcepakGrilleFreeAreaRatio()
        {
            // The ratio is rounded to the length display's DecimalPlaces. Example: with 2 places,
            // a stored 0.12345 shows as 0.12, and a stored -1 shows as 0.5.
            return GetCommonValueInLiveTargets((nomBody) =>
            {
                IIcepakBodyAspect icepakAspect;
                if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out icepakAspect))
                {
                    return null;
                }

                // default to 0.5 if the FreeAreaRatio has not been set
                return (icepakAspect.FreeAreaRatio < 0)
                ? (object)(Math.Round(0.5, Units.LengthProperties.DecimalPlaces))
                : (object)Math.Round(icepakAspect.FreeAreaRatio, Units.LengthProperties.DecimalPlaces);
            });
        }
        #endregion

        #region IcepakSortOrderComparer()

        /// <summary>
        /// Orders rows first by their Icepak rank, then by PropertyData.DefaultCompare when the
        /// ranks are equal. Example: Shape (rank 2) against Object Type (rank 1) gives 1, so Shape
        /// sorts after. Rows outside IcepakGroup have rank 0, so they are compared among themselves
        /// by the default rule and sort before ranked Icepak rows. The ranks run from 0 to 12, so
        /// the subtraction cannot overflow.
        /// </summary>
        static int IcepakSortOrderComparer(object firstObj, object secondObj)
        {
            // The as casts give null for arguments that are not PropertyData.
            // IcepakGetSortOrderValue ranks null as 0, and DefaultCompare then receives the null.
            PropertyData firstPropData = firstObj as PropertyData;
            PropertyData secondPropData = secondObj as PropertyData;
            int firstValue = IcepakGetSortOrderValue(firstPropData);
            int secondValue = IcepakGetSortOrderValue(secondPropData);

            if (firstValue != secondValue)
            {
                return (firstValue - secondValue);
            }
            else
            {
                return PropertyData.DefaultCompare(firstPropData, secondPropData);
            }
        }

        #endregion

        #region IcepakGetSortOrderValue()

        /// <summary>
        /// Will Return the Sort Order of the Icepak Group Properties.
        /// </summary>
        static int IcepakGetSortOrderValue(PropertyData propertyData)
        {
            // A null row ranks 0, the same as any row outside the group.
            if (propertyData == null)
            {
                return 0;
            }

            // Category and names are compared with string equality against the same resource
            // strings the constructor used. Changing a resource changes both sides together.
            if (propertyData.CategoryAttribute != OblaLio.Properties.Resources.IcepakGroup)
            {
                return 0;
            }

            // Ranks follow the order in which the constructor adds the rows: Object Type, Shape,
            // the three fan rows, the grille ratio, then the enclosure bounds.
            if (propertyData.Name == OblaLio.Properties.Resources.IcepakObjectType)
            {
                return 1;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakShape)
            {
                return 2;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakFanHubRadius)
            {
                return 3;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakFanShroudRadius)
            {
                return 4;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakFanCaseHeight)
            {
                return 5;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakGrilleFreeAreaRatio)
            {
                return 6;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakEnclosureXMin)
            {
                return 7;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakEnclosureXMax)
            {
                return 8;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakEnclosureYMin)
            {
                return 9;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakEnclosureYMax)
            {
                return 10;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakEnclosureZMin)
            {
                return 11;
            }
            else if (propertyData.Name == OblaLio.Properties.Resources.IcepakEnclosureZMax)
            {
                return 12;
            }

            // A row inside IcepakGroup whose name matches none of the above also ranks 0.
            return 0;
        }
        #endregion

        #region GetTessellationQuality()

        /// <summary>
        /// Folds the tessellation settings of all live targets into one proxy value. Each field
        /// uses -2 for "nothing seen yet" and -1 for "bodies disagree". Bodies whose master has no
        /// primary body display are not counted. The three tolerances are gathered only from bodies
        /// using the custom quality level. If some counted bodies use another level, the Custom*
        /// default tolerances are folded in as one more candidate. With no counted bodies, every
        /// field stays -2.
        /// </summary>
        object GetTessellationQuality()
        {
            TessellationQualityProxy tessProxy;
            // TessellationQualityProxy is a value type. The local is declared without new, and
            // these four assignments give it definite assignment before it is returned.
            tessProxy.surfaceTol = -2.0;
            tessProxy.normalTol = -2.0;
            tessProxy.maxEdgeLength = -2.0;
            tessProxy.quality = -2;

            IBodyDisplay bodyDisplay;
            int nbBodies = 0;
            int nbCustomTessellatedBodies = 0;
            foreach (INominalBody nomBody in WalkLiveTargets())
            {
                // The display is looked up on the master (Occurrence.GetMaster), so an occurrence
                // reports its master's tessellation.
                if (GraphicsSceneContext.TryGetPrimaryBodyDisplay(Occurrence.GetMaster(nomBody), out bodyDisplay))
                {
                    ++nbBodies;

                    int quality = bodyDisplay.TessellationQuality;
                    // First counted body: its quality is taken as the candidate. Any later body
                    // with a different quality sets the field to -1, and it stays -1, because -1
                    // then differs from every real quality.
                    if (tessProxy.quality == -2)
                    {
                        tessProxy.quality = quality;
                    }
                    else
                    {
                        if (tessProxy.quality != quality)
                        {
                            tessProxy.quality = -1;
                        }
                    }

                    // Only custom-quality bodies have their TessellationInfo read. They are also
                    // counted so that the defaults step below can tell whether every counted body
                    // was custom.
                    if (quality == TessellationInfo.CustomTessellationQuality)
                    {
                        ++nbCustomTessellatedBodies;

                        TessellationInfo info = bodyDisplay.TessellationInfo;
                        // The same first-then-compare fold as for quality, applied to
                        // SurfaceDeviation. The comparison is exact floating-point equality.
                        if (tessProxy.surfaceTol == -2.0)
                        {
                            tessProxy.surfaceTol = info.SurfaceDeviation;
                        }
                        else
                        {
                            if (tessProxy.surfaceTol != info.SurfaceDeviation)
                            {
                                tessProxy.surfaceTol = -1.0;
                            }
                        }

                        // Same fold for the angular deviation in degrees, stored in normalTol.
                        if (tessProxy.normalTol == -2.0)
                        {
                            tessProxy.normalTol = info.SurfaceAngleDeviationDegrees;
                        }
                        else
                        {
                            if (tessProxy.normalTol != info.SurfaceAngleDeviationDegrees)
                            {
                                tessProxy.normalTol = -1.0;
                            }
                        }

                        // Same fold for MaximumEdgeLength.
                        if (tessProxy.maxEdgeLength == -2.0)
                        {
                            tessProxy.maxEdgeLength = info.MaximumEdgeLength;
                        }
                        else
                        {
                            if (tessProxy.maxEdgeLength != info.MaximumEdgeLength)
                            {
                                tessProxy.maxEdgeLength = -1.0;
                            }
                        }
                    }
                }
            }

            // Example: two bodies, both at quality 2, neither custom. quality becomes 2 and
            // nbCustomTessellatedBodies is 0 while nbBodies is 2. The tolerances are still -2, so
            // they become CustomSurfaceDeviation, CustomNormalDeviation and CustomMaxEdgeLength.
            if (nbCustomTessellatedBodies != nbBodies)
            {
                if (tessProxy.surfaceTol == -2.0)
                {
                    tessProxy.surfaceTol = TessellationInfo.CustomSurfaceDeviation;
                }
                else
                {
                    // Example: one custom body whose SurfaceDeviation differs from
                    // CustomSurfaceDeviation, plus one non-custom body. The field already holds
                    // the custom body's value, so this mismatch turns it into -1.
                    if (tessProxy.surfaceTol != TessellationInfo.CustomSurfaceDeviation)
                    {
                        tessProxy.surfaceTol = -1.0;
                    }
                }

                if (tessProxy.normalTol == -2.0)
                {
                    tessProxy.normalTol = TessellationInfo.CustomNormalDeviation;
                }
                else
                {
                    if (tessProxy.normalTol != TessellationInfo.CustomNormalDeviation)
                    {
                        tessProxy.normalTol = -1.0;
                    }
                }

                if (tessProxy.maxEdgeLength == -2.0)
                {
                    tessProxy.maxEdgeLength = TessellationInfo.CustomMaxEdgeLength;
                }
                else
                {
                    if (tessProxy.maxEdgeLength != TessellationInfo.CustomMaxEdgeLength)
                    {
                        tessProxy.maxEdgeLength = -1.0;
                    }
                }
            }

            return tessProxy;
        }

        void SetTessellationQuality(object value)
        {
        }

        #endregion

        #region GetHatchAngle()

        /// <summary>
        /// Returns a string containing a description of the diagram's angle or an
        /// empty string if no common angle exists.
        /// </summary>
        object GetHatchAngle()
        {
            // Takes the angle from the first versioned hatch entry found for any body. A later
            // entry with a different angle resets the result to 0.0. Mixed angles and selections
            // with no hatch entry both return a formatted 0, not an empty string.
            double commonAngle = 0;
            bool first = true;
            foreach (INominalBody nomBody in WalkLiveTargets())
            {
                IDrawingView drawingView = DrawingViewHelper.TryGetView(nomBody);
                if (drawingView != null)
                {
                    if ((drawingView.CrossSectionInfoTable != null) && (drawingView.CrossSectionInfoTable.Count > 0))
                    {
                        // Each cross-section key is looked up again with TryGetValue. The lookup
                        // should succeed for every key the enumeration yields.
                        foreach (ICrossSection crossSection in drawingView.CrossSectionInfoTable.Keys)
                        {
                            IViewCrossSectionInfo crossSectionInfo;
                            if (drawingView.CrossSectionInfoTable.TryGetValue(crossSection, out crossSectionInfo))
                            {
                                //(If there are custom values, use those, otherwise use what is cached.)
                                if ((crossSectionInfo.VersionedHatchCosmeticsTable != null) && (crossSectionInfo.VersionedHatchCosmeticsTable.Count > 0))
                                {
                                    IHatchCosmetics hatchCosmetics;
                                    if (crossSectionInfo.VersionedHatchCosmeticsTable.TryGetValue(nomBody, out hatchCosmetics))
                                    {
                                        if (first)
                                        {
                                            commonAngle = hatchCosmetics.Angle;
                                            first = false;
                                        }
                                        else
                                        {
                                            if (commonAngle != hatchCosmetics.Angle)
                                            {
                                                commonAngle = 0.0;
                                                // The break only leaves the cross-section loop of
                                                // this body. Later bodies are compared against 0.0.
                                                // Example: angles 30, 45, 45 give 0 after the second
                                                // body, and the third body then also differs from 0,
                                                // so the result stays 0.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Formatted with Angle.Format and this proxy's Units.
            return Angle.Format(commonAngle, Units);
        }

        #endregion

        #region SetHatchAngle()

        /// <summary>
        /// For every versioned hatch entry of each live target, replaces the cosmetics with a copy
        /// that carries the new angle. Entries whose angle already equals the parsed value are left
        /// untouched. The active window's scenes are refreshed afterwards in all cases.
        /// </summary>
        void SetHatchAngle(object value)
        {
            foreach (INominalBody nomBody in WalkLiveTargets())
            {
                IDrawingView drawingView = DrawingViewHelper.TryGetView(nomBody);
                if (drawingView != null)
                {
                    if ((drawingView.CrossSectionInfoTable != null) && (drawingView.CrossSectionInfoTable.Count > 0))
                    {
                        foreach (ICrossSection crossSection in drawingView.CrossSectionInfoTable.Keys)
                        {
                            IViewCrossSectionInfo crossSectionInfo;
                            if (drawingView.CrossSectionInfoTable.TryGetValue(crossSection, out crossSectionInfo))
                            {
                                if ((crossSectionInfo.VersionedHatchCosmeticsTable != null) && (crossSectionInfo.VersionedHatchCosmeticsTable.Count > 0))
                                {
                                    IHatchCosmetics hatchCosmetics;
                                    double result;
                                    // The text is parsed inside the loop, only once a non-empty
                                    // versioned table is reached. Invalid text throws
                                    // CommandException there. If no body has such a table, the
                                    // text is never parsed and nothing is thrown. The (string)
                                    // cast throws InvalidCastException when value is not a string.
                                    if (!Angle.Parse((string)value, out result))
                                    {
                                        throw CommandException.Create(OblaLio.Properties.Resources.InvalidProperty);
                                    }
                                    if (crossSectionInfo.VersionedHatchCosmeticsTable.TryGetValue(nomBody, out hatchCosmetics))
                                    {
                                        if (hatchCosmetics.Angle != result)
                                        {
                                            // HatchCosmetics is rebuilt rather than changed in
                                            // place. Exclude, IgnoreHatchLines, Spacing and Phase
                                            // are copied over unchanged.
                                            IHatchCosmetics newHatchCosmetics = new HatchCosmetics(hatchCosmetics.Exclude, hatchCosmetics.IgnoreHatchLines, result, hatchCosmetics.Spacing, hatchCosmetics.Phase);
                                            crossSectionInfo.VersionedHatchCosmeticsTable[nomBody] = newHatchCosmetics;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Called even when no entry changed.
            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        #endregion

        #region GetHatchSpacing()

        /// <summary>
        /// Returns a string containing a description of the diagram's spacing or an
        /// empty string if no common spacing exists.
        /// </summary>
        object GetHatchSpacing()
        {
            // Same fold as GetHatchAngle applied to Spacing. Mixed spacings, or no hatch entries,
            // give a formatted 0.
            double commonSpacing = 0;
            bool first = true;
            foreach (INominalBody nomBody in WalkLiveTargets())
            {
                IDrawingView drawingView = DrawingViewHelper.TryGetView(nomBody);
                if (drawingView != null)
                {
                    if ((drawingView.CrossSectionInfoTable != null) && (drawingView.CrossSectionInfoTable.Count > 0))
                    {
                        foreach (ICrossSection crossSection in drawingView.CrossSectionInfoTable.Keys)
                        {
                            IViewCrossSectionInfo crossSectionInfo;
                            if (drawingView.CrossSectionInfoTable.TryGetValue(crossSection, out crossSectionInfo))
                            {
                                //(If there are custom values, use those, otherwise use what is cached.)
                                if ((crossSectionInfo.VersionedHatchCosmeticsTable != null) && (crossSectionInfo.VersionedHatchCosmeticsTable.Count > 0))
                                {
                                    IHatchCosmetics hatchCosmetics;
                                    if (crossSectionInfo.VersionedHatchCosmeticsTable.TryGetValue(nomBody, out hatchCosmetics))
                                    {
                                        if (first)
                                        {
                                            commonSpacing = hatchCosmetics.Spacing;
                                            first = false;
                                        }
                                        else
                                        {
                                            if (commonSpacing != hatchCosmetics.Spacing)
                                            {
                                                commonSpacing = 0.0;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Formatted with Length.Format and Units, passing false as the third argument.
            return Length.Format(commonSpacing, Units, false);
        }

        #endregion

        #region SetHatchSpacing()

        /// <summary>
        /// Sets a new spacing on every versioned hatch entry of the live targets. Each phase is
        /// rescaled so the absolute offset (phase times spacing) is kept where it fits within one
        /// spacing. Parsing, the exception on bad input and the scene refresh follow SetHatchAngle.
        /// </summary>
        void SetHatchSpacing(object value)
        {
            foreach (INominalBody nomBody in WalkLiveTargets())
            {
                IDrawingView drawingView = DrawingViewHelper.TryGetView(nomBody);
                if (drawingView != null)
                {
                    if ((drawingView.CrossSectionInfoTable != null) && (drawingView.CrossSectionInfoTable.Count > 0))
                    {
                        foreach (ICrossSection crossSection in drawingView.CrossSectionInfoTable.Keys)
                        {
                            IViewCrossSectionInfo crossSectionInfo;
                            if (drawingView.CrossSectionInfoTable.TryGetValue(crossSection, out crossSectionInfo))
                            {
                                if ((crossSectionInfo.VersionedHatchCosmeticsTable != null) && (crossSectionInfo.VersionedHatchCosmeticsTable.Count > 0))
                                {
                                    IHatchCosmetics hatchCosmetics;
                                    double result;
                                    // A spacing must be strictly positive. Zero or a negative
                                    // length throws CommandException, and zero would also make the
                                    // phase division below undefined.
                                    if (!Length.Parse((string)value, Units, out result) || (result <= 0))
                                    {
                                        throw CommandException.Create(OblaLio.Properties.Resources.InvalidProperty);
                                    }
                                    if (crossSectionInfo.VersionedHatchCosmeticsTable.TryGetValue(nomBody, out hatchCosmetics))
                                    {
                                        if (hatchCosmetics.Spacing != result)
                                        {
                                            // The offset is old spacing times old phase, and
                                            // dividing it by the new spacing gives the new phase.
                                            // Example: spacing 2 and phase 0.5 give an offset of
                                            // 1. A new spacing of 4 gives phase 0.25, keeping the
                                            // offset of 1. A new spacing of 0.4 gives 2.5, which
                                            // is reduced below.
                                            double adjustedPhase = (hatchCosmetics.Spacing * hatchCosmetics.Phase) / result;
                                            if (adjustedPhase > 1.0)
                                            {
                                                // Only the fractional part is kept: 2.5 becomes 0.5,
                                                // an offset of 0.2 at spacing 0.4. The test is >
                                                // 1.0, so a result of exactly 1.0 is kept as 1.0.
                                                adjustedPhase = adjustedPhase - ((int)adjustedPhase);
                                            }
                                            IHatchCosmetics newHatchCosmetics = new HatchCosmetics(hatchCosmetics.Exclude, hatchCosmetics.IgnoreHatchLines, hatchCosmetics.Angle, result, adjustedPhase);
                                            crossSectionInfo.VersionedHatchCosmeticsTable[nomBody] = newHatchCosmetics;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        #endregion

        #region GetHatchPhase()

        /// <summary>
        /// Returns a string containing a description of the diagram's phase or an
        /// empty string if no common phase exists.
        /// </summary>
        object GetHatchPhase()
        {
            // Reports the absolute offset, phase times spacing, shared by the versioned hatch
            // entries. Example: phase 0.25 at spacing 4 shows as 1. Mixed offsets, or no entries,
            // give a formatted 0.
            double commonPhase = 0;
            bool first = true;
            foreach (INominalBody nomBody in WalkLiveTargets())
            {
                IDrawingView drawingView = DrawingViewHelper.TryGetView(nomBody);
                if (drawingView != null)
                {
                    if ((drawingView.CrossSectionInfoTable != null) && (drawingView.CrossSectionInfoTable.Count > 0))
                    {
                        foreach (ICrossSection crossSection in drawingView.CrossSectionInfoTable.Keys)
                        {
                            IViewCrossSectionInfo crossSectionInfo;
                            if (drawingView.CrossSectionInfoTable.TryGetValue(crossSection, out crossSectionInfo))
                            {
                                //(If there are custom values, use those, otherwise use what is cached.)
                                if ((crossSectionInfo.VersionedHatchCosmeticsTable != null) && (crossSectionInfo.VersionedHatchCosmeticsTable.Count > 0))
                                {
                                    IHatchCosmetics hatchCosmetics;
                                    if (crossSectionInfo.VersionedHatchCosmeticsTable.TryGetValue(nomBody, out hatchCosmetics))
                                    {
                                        if (first)
                                        {
                                            commonPhase = hatchCosmetics.Phase * hatchCosmetics.Spacing;
                                            first = false;
                                        }
                                        else
                                        {
                                            // Entries are compared by the product, so two entries
                                            // with different spacings but equal absolute offsets
                                            // count as sharing a value.
                                            if (commonPhase != hatchCosmetics.Phase * hatchCosmetics.Spacing)
                                            {
                                                commonPhase = 0.0;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return Length.Format(commonPhase, Units, false);
        }

        #endregion

        #region SetHatchPhase()

        /// <summary>
        /// Converts the typed absolute offset into a phase fraction of each entry's own spacing.
        /// Entries with zero spacing are skipped, and an entry is replaced only when its phase
        /// actually changes. Parsing and the refresh follow the other hatch setters.
        /// </summary>
        void SetHatchPhase(object value)
        {
            foreach (INominalBody nomBody in WalkLiveTargets())
            {
                IDrawingView drawingView = DrawingViewHelper.TryGetView(nomBody);
                if (drawingView != null)
                {
                    if ((drawingView.CrossSectionInfoTable != null) && (drawingView.CrossSectionInfoTable.Count > 0))
                    {
                        foreach (ICrossSection crossSection in drawingView.CrossSectionInfoTable.Keys)
                        {
                            IViewCrossSectionInfo crossSectionInfo;
                            if (drawingView.CrossSectionInfoTable.TryGetValue(crossSection, out crossSectionInfo))
                            {
                                if ((crossSectionInfo.VersionedHatchCosmeticsTable != null) && (crossSectionInfo.VersionedHatchCosmeticsTable.Count > 0))
                                {
                                    IHatchCosmetics hatchCosmetics;
                                    double result;
                                    // Zero is accepted here, unlike spacing; only a negative
                                    // offset throws.
                                    if (!Length.Parse((string)value, Units, out result) || (result < 0))
                                    {
                                        throw CommandException.Create(OblaLio.Properties.Resources.InvalidProperty);
                                    }
                                    if (crossSectionInfo.VersionedHatchCosmeticsTable.TryGetValue(nomBody, out hatchCosmetics))
                                    {
                                        if (hatchCosmetics.Spacing != 0)
                                        {
                                            // Example: an offset of 5 at spacing 2 gives 2.5,
                                            // which is reduced to 0.5 below. An offset of 2 at
                                            // spacing 2 gives exactly 1.0, which is kept.
                                            double adjustedPhase = result / hatchCosmetics.Spacing;
                                            if (adjustedPhase > 1.0)
                                            {
                                                adjustedPhase = adjustedPhase - ((int)adjustedPhase);
                                            }
                                            if (hatchCosmetics.Phase != adjustedPhase)
                                            {
                                                IHatchCosmetics newHatchCosmetics = new HatchCosmetics(hatchCosmetics.Exclude, hatchCosmetics.IgnoreHatchLines, hatchCosmetics.Angle, hatchCosmetics.Spacing, adjustedPhase);
                                                crossSectionInfo.VersionedHatchCosmeticsTable[nomBody] = newHatchCosmetics;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            InteractionWindow.ActiveWindow.UpdateScenes();
        }

        #endregion

        #region GetMelmedexModelingReferenceId()

        /// <summary>
        /// Gets string ReferenceId value if available
        /// </summary>
        object GetMelmedexModelingReferenceId()
        {
            // Looks up the body's topology reference through the document's
            // MelmedexSessionModelManager and returns ReferenceId as text. A context document that
            // is not a Document, a null manager, a null reference or any exception all give an
            // empty string.
            return GetCommonValueInLiveTargets(nomBody =>
            {
                try
                {
                    Document doc = nomBody.Context.Document as Document;
                    if (doc != null)
                    {
                        var modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(doc);
                        if (modelManager != null)
                        {
                            var reference = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nomBody);
                            return reference == null ? string.Empty : reference.ReferenceId.ToString();
                        }
                    }
                }
                catch (Exception)
                {
                }

                return string.Empty;
            });
        }

        /// <summary>
        /// Gets string PartId value if available
        /// </summary>
        object GetMelmedexModelingPartId()
        {
            // Same lookup as the reference-id getter, returning PartId as text, with the same
            // empty-string fallbacks.
            return GetCommonValueInLiveTargets(nomBody =>
            {
                try
                {
                    Document doc = nomBody.Context.Document as Document;
                    if (doc != null)
                    {
                        var modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(doc);
                        if (modelManager != null)
                        {
                            var reference = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nomBody);
                            return reference == null ? string.Empty : reference.PartId.ToString();
                        }
                    }
                }
                catch (Exception)
                {
                }

                return string.Empty;
            });
        }

        /// <summary>
        /// Gets string TopoId value if available
        /// </summary>
        object GetMelmedexModelingTopoId()
        {
            // Goes one step further than the other two: it resolves the topo id from the reference
            // through QueryHelper. Convert.ToString gives its text, and the same empty-string
            // fallbacks apply.
            return GetCommonValueInLiveTargets(nomBody =>
            {
                try
                {
                    Document doc = nomBody.Context.Document as Document;
                    if (doc != null)
                    {
                        var modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(doc);
                        if (modelManager != null)
                        {
                            var reference = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(nomBody);
                            if (reference != null)
                            {
                                var topoId = modelManager.QueryHelper.GetTopoIdFromTopologyReference(reference);
                                return Convert.ToString(topoId);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                return string.Empty;
            });
        }

        #endregion

        #region EnclosureTypeConverter

        /// <summary>
        /// Supplies the display text for the four EnclosureType values through MappedEnumConverter
        /// mappings. It is nested and public so the Type row can name it as its converter type.
        /// </summary>
        public class EnclosureTypeConverter : MappedEnumConverter
        {
            public EnclosureTypeConverter()
            {
                AddMapping(EnclosureType.Box, OblaLio.Properties.Resources.Box);
                AddMapping(EnclosureType.Cylinder, OblaLio.Properties.Resources.Cylinder);
                AddMapping(EnclosureType.Sphere, OblaLio.Properties.Resources.Sphere);
                AddMapping(EnclosureType.Custom, OblaLio.Properties.Resources.CustomShape);
            }
        }

        #endregion

        #region Enclosure Utilities

        /// <summary>
        /// Succeeds only when at least one live enclosure aspect exists and all of them share one
        /// EnclosureType, which is returned through the out parameter. Example: Box, Box gives true
        /// with Box. Box, Sphere fails at the second aspect. No aspects fails after the loop. Both
        /// failures go through TryGetHelper.Failed, which sets the out value.
        /// </summary>
        private bool ContainsEnclosures(out EnclosureType enclosureType)
        {
            EnclosureType? foundEnclosureType = null;

            foreach (IEnclosureBodyAspect enclosureAspect in WalkLiveEnclosureAspects())
            {
                if (foundEnclosureType == null)
                {
                    foundEnclosureType = enclosureAspect.EnclosureType;
                }
                else if (foundEnclosureType.Value != enclosureAspect.EnclosureType)
                {
                    return TryGetHelper.Failed(out enclosureType);
                }
            }

            if (foundEnclosureType == null)
            {
                return TryGetHelper.Failed(out enclosureType);
            }

            enclosureType = foundEnclosureType.Value;

            return true;
        }

        /// <summary>
        /// Lazy iterator over the live targets that have an enclosure aspect; bodies without one
        /// are skipped. Every caller enumerates it again, so each read reflects the current
        /// targets.
        /// </summary>
        private IEnumerable<IEnclosureBodyAspect> WalkLiveEnclosureAspects()
        {
            foreach (INominalBody body in WalkLiveTargets())
            {
                IEnclosureBodyAspect enclosureAspect;

                if (EnclosureBodyHelper.TryGetEnclosureAspect(body, out enclosureAspect))
                {
                    yield return enclosureAspect;
                }
            }
        }

        private object GetEnclosureType()
        {
            // PropertiesHelper.GetCommonValue is applied to the aspects' EnclosureType values.
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(), enclosureAspect => enclosureAspect.EnclosureType);
        }

        private void SetEnclosureType(object value)
        {
            // Both unboxings require an EnclosureType value. The second depends on
            // GetEnclosureType producing one for the current aspects.
            var newEnclosureType = (EnclosureType)value;
            var oldEnclosureType = (EnclosureType)this.GetEnclosureType();

            // because we can't convert to a custom shape
            if (newEnclosureType == EnclosureType.Custom || oldEnclosureType == EnclosureType.Custom)
            {
                return;
            }

            // One RegenerateEnclosureCommand is executed for each aspect, with the new type and a
            // null cushion. SetBoxCushion passes the reverse: a null type and a new cushion.
            foreach (IEnclosureBodyAspect enclosureAspect in WalkLiveEnclosureAspects())
            {
                Session.Current.ExecuteCommand(new RegenerateEnclosureCommand(InteractionWindow.ActiveWindow,
                                                                              enclosureAspect, newEnclosureType, null));
            }
        }

        private object GetBoxCushionXLow()
        {
            // The cast to BoxEnclosureCushion relies on AddEnclosureProperties adding this row
            // only when every aspect is a Box enclosure. The formatted low X cushion uses this
            // proxy's units.
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(),
                                  enclosureAspect => Length.Format(((BoxEnclosureCushion)enclosureAspect.Cushion).X.Low, this));
        }

        /// <summary>
        /// High end of the X cushion, under the same all-Box condition.
        /// </summary>
        private object GetBoxCushionXHigh()
        {
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(),
                                  enclosureAspect => Length.Format(((BoxEnclosureCushion)enclosureAspect.Cushion).X.High, this));
        }

        /// <summary>
        /// Low end of the Y cushion.
        /// </summary>
        private object GetBoxCushionYLow()
        {
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(),
                                  enclosureAspect => Length.Format(((BoxEnclosureCushion)enclosureAspect.Cushion).Y.Low, this));
        }

        /// <summary>
        /// High end of the Y cushion.
        /// </summary>
        private object GetBoxCushionYHigh()
        {
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(),
                                  enclosureAspect => Length.Format(((BoxEnclosureCushion)enclosureAspect.Cushion).Y.High, this));
        }

        /// <summary>
        /// Low end of the Z cushion.
        /// </summary>
        private object GetBoxCushionZLow()
        {
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(),
                                  enclosureAspect => Length.Format(((BoxEnclosureCushion)enclosureAspect.Cushion).Z.Low, this));
        }

        /// <summary>
        /// High end of the Z cushion.
        /// </summary>
        private object GetBoxCushionZHigh()
        {
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(),
                                  enclosureAspect => Length.Format(((BoxEnclosureCushion)enclosureAspect.Cushion).Z.High, this));
        }

        private object GetCylinderCushionAxisLow()
        {
            // The cast to CylinderEnclosureCushion relies on the row existing only when all
            // aspects are cylinders. This reads the low end along the axis.
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(),
                                  enclosureAspect => Length.Format(((CylinderEnclosureCushion)enclosureAspect.Cushion).Axis.Low, this));
        }

        private object GetCylinderCushionAxisHigh()
        {
            // High end along the cylinder axis.
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(),
                                  enclosureAspect => Length.Format(((CylinderEnclosureCushion)enclosureAspect.Cushion).Axis.High, this));
        }

        private object GetCylinderCushionRadius()
        {
            // Radial cushion of a cylinder enclosure.
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(),
                                  enclosureAspect => Length.Format(((CylinderEnclosureCushion)enclosureAspect.Cushion).Radius, this));
        }

        private object GetSphereCushionRadius()
        {
            // The cast to SphereEnclosureCushion relies on all aspects being spheres.
            return PropertiesHelper.GetCommonValue(WalkLiveEnclosureAspects(),
                                  enclosureAspect => Length.Format(((SphereEnclosureCushion)enclosureAspect.Cushion).Radius, this));
        }

        private void SetBoxCushionXLow(object value)
        {
            // Each box setter only fixes the axis and end; parsing and the per-aspect commands
            // happen in SetBoxCushion.
            SetBoxCushion(value, BoxEnclosureCushion.Axis.X, BoxEnclosureCushion.End.Low);
        }

        private void SetBoxCushionXHigh(object value)
        {
            SetBoxCushion(value, BoxEnclosureCushion.Axis.X, BoxEnclosureCushion.End.High);
        }

        private void SetBoxCushionYLow(object value)
        {
            SetBoxCushion(value, BoxEnclosureCushion.Axis.Y, BoxEnclosureCushion.End.Low);
        }

        private void SetBoxCushionYHigh(object value)
        {
            SetBoxCushion(value, BoxEnclosureCushion.Axis.Y, BoxEnclosureCushion.End.High);
        }

        private void SetBoxCushionZLow(object value)
        {
            SetBoxCushion(value, BoxEnclosureCushion.Axis.Z, BoxEnclosureCushion.End.Low);
        }

        private void SetBoxCushionZHigh(object value)
        {
            SetBoxCushion(value, BoxEnclosureCushion.Axis.Z, BoxEnclosureCushion.End.High);
        }

        private void SetCylinderCushionAxisLow(object value)
        {
            // Rebuilds the cylinder cushion with the parsed value as the low end, keeping the
            // aspect's current high end and radius.
            SetCushion(value, (enclosureAspect, doubleValue) =>
                              {
                                  var cylinderCushion = (enclosureAspect.Cushion as CylinderEnclosureCushion);
                                  return new CylinderEnclosureCushion(doubleValue, cylinderCushion.Axis.High,
                                                                      cylinderCushion.Radius);
                              });
        }

        private void SetCylinderCushionAxisHigh(object value)
        {
            // Replaces the high end and keeps the low end and radius.
            SetCushion(value, (enclosureAspect, doubleValue) =>
                              {
                                  var cylinderCushion = (enclosureAspect.Cushion as CylinderEnclosureCushion);
                                  return new CylinderEnclosureCushion(cylinderCushion.Axis.Low, doubleValue,
                                                                      cylinderCushion.Radius);
                              });
        }

        private void SetCylinderCushionRadius(object value)
        {
            // Replaces the radius and keeps both axis ends.
            SetCushion(value, (enclosureAspect, doubleValue) =>
                              {
                                  var cylinderCushion = (enclosureAspect.Cushion as CylinderEnclosureCushion);
                                  return new CylinderEnclosureCushion(cylinderCushion.Axis.Low, cylinderCushion.Axis.High,
                                                                      doubleValue);
                              });
        }

        private void SetSphereCushionRadius(object value)
        {
            SetCushion(value, (enclosureAspect, doubleValue) =>
                              {
                                  var sphereCushion = (enclosureAspect.Cushion as SphereEnclosureCushion);
                                  // A sphere cushion has only a radius, so the new cushion is
                                  // built from the parsed value alone.
                                  return new SphereEnclosureCushion(doubleValue);
                              });
        }

        /// <summary>
        /// Parses the text as a length in this proxy's units. If parsing fails it returns silently
        /// and no command runs. Otherwise it executes one RegenerateEnclosureCommand per live
        /// enclosure aspect, each with a cushion from BoxEnclosureCushion.CreateModified that
        /// changes only the given axis end. The type argument is null.
        /// </summary>
        private void SetBoxCushion(object value, BoxEnclosureCushion.Axis axis, BoxEnclosureCushion.End end)
        {
            double doubleValue;
            if (!Length.Parse(value as string, this, out doubleValue))
            {
                return;
            }

            foreach (IEnclosureBodyAspect enclosureAspect in WalkLiveEnclosureAspects())
            {
                Session.Current.ExecuteCommand(new RegenerateEnclosureCommand(InteractionWindow.ActiveWindow,
                                                                              enclosureAspect, null,
                                                                              BoxEnclosureCushion.CreateModified(
                                                                                  enclosureAspect.Cushion as
                                                                                  BoxEnclosureCushion, axis, end,
                                                                                  doubleValue)));
            }
        }

        /// <summary>
        /// General form of SetBoxCushion. The delegate builds each aspect's new cushion from that
        /// aspect's current one and the parsed value. Parse failure returns without running any
        /// command, and a command is executed for each aspect.
        /// </summary>
        private void SetCushion(object value, GetCushionDelegate getCushionDelegate)
        {
            double doubleValue;
            if (!Length.Parse(value as string, this, out doubleValue))
            {
                return;
            }

            foreach (IEnclosureBodyAspect enclosureAspect in WalkLiveEnclosureAspects())
            {
                Session.Current.ExecuteCommand(new RegenerateEnclosureCommand(InteractionWindow.ActiveWindow,
                                                                              enclosureAspect, null,
                                                                              getCushionDelegate(enclosureAspect,
                                                                                                 doubleValue)));
            }
        }

        /// <summary>
        /// Takes the aspect whose cushion is being replaced and the parsed length, and returns the
        /// complete replacement cushion.
        /// </summary>
        private delegate IEnclosureCushion GetCushionDelegate(IEnclosureBodyAspect enclosureBody,
                                                              double value);

        #endregion
    }
    #endregion
}
