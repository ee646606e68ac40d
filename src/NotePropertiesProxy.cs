/*
 * Exposes display settings shared by one or more notes as editable properties, each built from a
 * getter that reports the value common to the live notes and a setter that writes to every target.
 * The constructor runs each getter once for the starting value, marks the space setting read-only
 * when any note depends on its view, and adds eight properties. The radius is converted between
 * stored meters and document text-height units in both directions, and its setter shifts notes
 * with circular text by the radius change. The stacked and anchor setters finish with one
 * render-only refresh of the active view.
 */
using OblaLio.Annotations;
using OblaLio.Properties;
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    public class NotePropertiesProxy : MultiObjectProxy<INote>
    {
        /// <summary>
        /// The notes collection is both handed to the base and walked below for the read-only
        /// check; modifiesDocument is passed through unchanged and reused by CreateRefreshedCopy.
        /// </summary>
        public NotePropertiesProxy(ICollection<INote> notes, bool modifiesDocument)
           : base(notes, modifiesDocument, true, false)
        {
            // Each PropertyData receives the getter's current result as its starting value, then
            // the setter and getter as delegates that are used for later edits.
            PropertyData cosmeticSpaceProperty = new PropertyData("Space", Resources.CosmeticSpaceType, typeof(CosmeticSpaceType), Resources.CosmeticSpaceGroup,
               Resources.EmptyHelp, null, typeof(CosmeticSpaceTypeConverter), GetCosmeticSpace(), SetCosmeticSpace, GetCosmeticSpace,
                  null, false, Resources.ChangeCosmeticSpaceType);

            PropertyData cosmeticMirroredProperty = new PropertyData("Mirrored",
              Resources.CosmeticMirrored,
              typeof(bool),
              Resources.CosmeticSpaceGroup,
              Resources.EmptyHelp,
               null,
              typeof(BooleanConverter),
              GetCosmeticMirrored(),
              SetCosmeticMirrored,
              GetCosmeticMirrored,
              null,
              false,
              Resources.MirrorNote);

            PropertyData cosmeticStackedProperty = new PropertyData("Stacked",
              Resources.CosmeticStacked,
              typeof(bool),
              Resources.CosmeticSpaceGroup,
              Resources.EmptyHelp,
               null,
              typeof(BooleanConverter),
              GetCosmeticStacked(),
              SetCosmeticStacked,
              GetCosmeticStacked,
              null,
              false,
              Resources.ChangeTextOrientation);

            // Flagnote is the only property here that is given an editor type, the image combo, in
            // addition to its converter.
            PropertyData flagnoteTypeProperty = new PropertyData("Flagnote", 
              Resources.FlagnoteType,
              typeof(FlagnoteType),
              Resources.FlagnoteGroup,
              Resources.EmptyHelp,
              typeof(FlagnoteTypeCombo),
              typeof(FlagnoteTypeConverter),
              GetFlagnoteType(),
              SetFlagnoteType,
              GetFlagnoteType,
              null,
              false,
              Resources.ChangeFlagnoteType);

            PropertyData flagnoteMinimumWidthProperty = new PropertyData("Minimum width",
              Resources.FlagnoteMinimumWidth,
              typeof(MinimumFlagnoteWidth),
              Resources.FlagnoteGroup,
              Resources.EmptyHelp,
                null,
              typeof(MinimumFlagnoteWidthConverter),
              GetFlagnoteMinimumWidth(),
              SetFlagnoteMinimumWidth,
              GetFlagnoteMinimumWidth,
              null,
              false,
              Resources.ChangeFlagnoteMinimumWidth);

            PropertyData circularTextTypeProperty = new PropertyData("Circular text",
              Resources.CircularTextType,
              typeof(CircularTextType),
              Resources.CircularTextGroup,
              Resources.EmptyHelp,
                null,
              typeof(CircularTextTypeConverter),
              GetCircularTextType(),
              SetCircularTextType,
              GetCircularTextType,
              null,
              false,
              Resources.ChangeCircularTextType);

            // Radius uses the shorter constructor, which takes no editor or converter types; its
            // value is a double in document text-height units, not the stored meters.
            PropertyData circularTextRadiusProperty = new PropertyData("Circular text radius",
              Resources.CircularTextRadius,
              typeof(double),
              Resources.CircularTextGroup,
              Resources.EmptyHelp,
              GetCircularTextRadius(),
              SetCircularTextRadius,
              GetCircularTextRadius,
              null,
              Resources.ChangeCircularTextRadius);

            PropertyData anchorPositionProperty = new PropertyData("Anchor",
              Resources.AnchorPosition,
              typeof(AnchorPosition),
              Resources.AnchorPositionGroup,
              Resources.EmptyHelp,
              null,
              typeof(AnchorPositionConverter),
              GetAnchorPosition(),
              SetAnchorPosition,
              GetAnchorPosition,
              null,
              false,
              Resources.ChangeAnchorPosition);

            // The space setting becomes read-only if even one note is an IOccurrence or lacks
            // view-independent space values; the loop stops at the first such note.
            bool anyAreViewSpecific = false;
            foreach (INote target in notes)
            {
                if (target is IOccurrence || !target.AreViewSpaceValuesIndependent)
                {
                    anyAreViewSpecific = true;
                    break;
                }
            }
            if (anyAreViewSpecific)
            {
                // The new array replaces whatever Attributes held, so ReadOnlyAttribute.Yes
                // becomes its only entry; no other property here is given this attribute.
                cosmeticSpaceProperty.Attributes = new Attribute[] { System.ComponentModel.ReadOnlyAttribute.Yes };
            }

            Properties.Add(cosmeticSpaceProperty);
            Properties.Add(cosmeticMirroredProperty);
            Properties.Add(cosmeticStackedProperty);
            Properties.Add(flagnoteTypeProperty);
            Properties.Add(flagnoteMinimumWidthProperty);
            Properties.Add(circularTextTypeProperty);
            Properties.Add(circularTextRadiusProperty);
            Properties.Add(anchorPositionProperty);
        }

        /// <summary>
        /// Rebuilds the proxy over the notes that are still live, so the constructor re-reads every
        /// value and repeats the read-only check; if no live notes remain, it returns null instead
        /// of an empty proxy.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<INote> liveTargets = GetLiveTargets();
            if (liveTargets.Count == 0)
                return null;
            return new NotePropertiesProxy(liveTargets, ModifiesDocument);
        }

        protected override void AddDebugProperties()
        {
            base.AddDebugProperties();
        }

        /// <summary>
        /// The delegate reads one note's space value, and GetCommonValueInLiveTargets combines
        /// those per-note values over the live targets.
        /// </summary>
        private object GetCosmeticSpace()
        {
            return GetCommonValueInLiveTargets(delegate (INote note)
            {
                return note.CosmeticSpace;
            });
        }

        /// <summary>
        /// Writes the same value to every note in Targets, not only the live notes that the getter
        /// reads.
        /// </summary>
        private void SetCosmeticSpace(object value)
        {
            foreach (INote target in Targets)
            {
                (target as INote).CosmeticSpace = (CosmeticSpaceType)value;
            }
        }

        private object GetFlagnoteType()
        {
            return GetCommonValueInLiveTargets(delegate (INote note)
            {
                return note.FlagnoteType;
            });
        }

        private void SetFlagnoteType(object value)
        {
            foreach (INote target in Targets)
            {
                (target as INote).FlagnoteType = (FlagnoteType)value;
            }
        }

        private object GetFlagnoteMinimumWidth()
        {
            return GetCommonValueInLiveTargets(delegate (INote note)
            {
                return note.MinimumFlagnoteWidth;
            });
        }

        private void SetFlagnoteMinimumWidth(object value)
        {
            foreach (INote target in Targets)
            {
                (target as INote).MinimumFlagnoteWidth = (MinimumFlagnoteWidth)value;
            }
        }

        /// <summary>
        /// Reads the type from the note's text properties and returns null for a note without text,
        /// while the matching setter writes through note.CircularTextType instead.
        /// </summary>
        private object GetCircularTextType()
        {
            return GetCommonValueInLiveTargets(delegate (INote note)
            {
                IText text = note.NoteText;
                if (text == null)
                    return null;
                return text.Properties.CircularTextProperties.Type;
            });
        }

        private void SetCircularTextType(object value)
        {
            foreach (INote target in Targets)
            {
                (target as INote).CircularTextType = (CircularTextType)value;
            }
        }

        /// <summary>
        /// For each note, converts the stored radius from meters to millimeters in a metric
        /// document and to inches otherwise. For example, a stored 0.025 shows as 25 in a metric
        /// document or about 0.98 in an inch document. A note without text contributes null.
        /// </summary>
        private object GetCircularTextRadius()
        {
            return GetCommonValueInLiveTargets(delegate (INote note)
            {
                IText text = note.NoteText;
                if (text == null)
                    return null;
                double value = text.Properties.CircularTextProperties.Radius;
                Numeric.TextHeightUnits unitType = DocumentUnitHelper.GetUnits(note).IsMetric ? Numeric.TextHeightUnits.MilliMeters : Numeric.TextHeightUnits.Inches;
                return TextRunProperties.ConvertMetersToTextHeightUnits(value, unitType);
            });
        }

        /// <summary>
        /// Negative input is ignored entirely, but zero is accepted. The entered radius is
        /// converted to meters once, using the units of the first note, and that single value is
        /// then applied to every note.
        /// </summary>
        private void SetCircularTextRadius(object value)
        {
            double radius = (double)value;
            if (radius < 0)
                return;
            Numeric.IUnits units = null;
            foreach (INote target in Targets)
            {
                INote note = (target as INote);
                // units doubles as a first-pass flag: once it is set, later notes reuse the
                // already converted radius instead of converting it again.
                if (units == null)
                {
                    units = DocumentUnitHelper.GetUnits(note);
                    Numeric.TextHeightUnits unitType = units.IsMetric ? Numeric.TextHeightUnits.MilliMeters : Numeric.TextHeightUnits.Inches;
                    radius = TextRunProperties.ConvertTextHeightUnitsToMeters(radius, unitType);
                }

                // A note without circular text only stores the new radius, and its frame is not
                // moved.
                if (note.CircularTextType == CircularTextType.None)
                {
                    note.CircularTextRadius = radius;
                }
                else
                {
                    // For circular text, oldDir is the model-space direction from the circle
                    // center to the frame origin. It is found by taking the origin into note
                    // space, subtracting the center, and mapping the resulting direction back to
                    // model space.
                    Geometry.Matrix transformToModel = note.TransformToModel;
                    var properties = note.NoteText.Properties.CircularTextProperties;
                    Geometry.Direction oldDir = transformToModel * (note.TransformFromModel * note.Frame.Origin - properties.Center).Direction;
                    // The translation runs along oldDir by the radius change times the model
                    // scale, so raising the radius from 0.02 to 0.03 at scale 1 moves the frame
                    // 0.01 along oldDir. The offset reads the old CircularTextRadius, so it has to
                    // be built before the next line overwrites that value.
                    Geometry.Matrix offset = Geometry.Matrix.CreateTranslation(new Geometry.Vector(properties.Center, properties.Center + transformToModel.Scale * (radius - note.CircularTextRadius) * oldDir));
                    note.CircularTextRadius = radius;
                    // The frame is shifted by a translated copy rather than rebuilt, so its axes
                    // keep their orientation and only its position changes.
                    Geometry.IFrame newFrame = note.Frame.CreateTransformedCopy(offset);
                    note.SetFrame(newFrame, 0.0);
                }
            }
        }
        #region Cosmetic 
        /// <summary>
        /// Reports true when the note's frame Z axis points opposite the parent plane's normal,
        /// false when it does not, and null when the note has no parent plane or no frame.
        /// </summary>
        private object GetCosmeticMirrored()
        {
            return GetCommonValueInLiveTargets(delegate (INote note)
              {
                  Geometry.IPlane planeToFront;
                  if (!DimensionHelper.TryGetParentPlane(note, out planeToFront))
                      return null;
                  Geometry.IFrame frame = note.Frame;
                  if (frame == null)
                      return null;
                  return frame.DirZ.IsOppositeTo(planeToFront.DirZ);
              });
        }

        /// <summary>
        /// Notes without a parent plane or frame are skipped. Mirror is called only when a note's
        /// current state differs from the requested one, so notes that already match are left
        /// alone.
        /// </summary>
        private void SetCosmeticMirrored(object value)
        {
            foreach (INote target in Targets)
            {
                INote editingNote = target as INote;
                Geometry.IPlane planeToFront;
                if (!DimensionHelper.TryGetParentPlane(editingNote, out planeToFront) || editingNote.Frame == null)
                    continue;
                bool isMirrored = editingNote.Frame.DirZ.IsOppositeTo(planeToFront.DirZ);
                bool value1 = (bool)value;
                if (isMirrored != value1)
                {
                    editingNote.Mirror();
                }
            }
        }

        private object GetCosmeticStacked()
        {
            return GetCommonValueInLiveTargets(delegate (INote note)
             {
                 return note.Stacked;
             });
        }

        /// <summary>
        /// Every note receives the same value, and the active view is then redrawn once with a
        /// render-only scene update.
        /// </summary>
        private void SetCosmeticStacked(object value)
        {
            bool isStacked = (bool)value;

            foreach (INote target in Targets)
            {
                (target as INote).Stacked = isStacked;
            }

            UserInterface.InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UserInterface.UpdateSceneType.RenderOnly, false, false);
        }
        #endregion Cosmetic

        #region Anchor Position
        private object GetAnchorPosition()
        {
            return GetCommonValueInLiveTargets(delegate (INote note)
              {
                  return note.AnchorPosition;
              });
        }

        /// <summary>
        /// Each note is changed through AnchorPositionAnnotationCommand and its layout is updated
        /// immediately, and the active view is refreshed once after the loop.
        /// </summary>
        private void SetAnchorPosition(object value)
        {
            AnchorPosition currentValue = (AnchorPosition)value;

            foreach (INote target in Targets)
            {
                INote note = target as INote;
                OblaLio.Commands.AnchorPositionAnnotationCommand.Execute(note, currentValue);
                note.UpdateAnnotationLayout();
            }

            UserInterface.InteractionWindow.ActiveWindow.ActiveView.UpdateScene(UserInterface.UpdateSceneType.RenderOnly, false, false);
        }
        #endregion
    }
}
