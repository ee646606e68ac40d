/*
 * Builds the property-grid rows for a selection of datum reference frames and sends edits back to
 * them. The constructor scans the frames once to find which datum levels are present, to build
 * each level's label text and to note any conical datum feature. It then creates PropertyData rows
 * whose getter and setter delegates point at the private methods below. Getters read one value
 * shared by the live targets through GetCommonValueInLiveTargets, and setters write to every entry
 * of Targets. CreateRefreshedCopy rebuilds the whole proxy from the current live targets, so the
 * set of rows is decided again each time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using OblaLio.UserInterface;
using OblaLio.Parameters;
using OblaLio.NominalGeo;

namespace OblaLio
{
    /// <summary>
    /// Each datum level has a parallel set of rows and accessor pairs, so a change to how one level
    /// is handled usually needs the same change for the other two.
    /// </summary>
    public class DatumReferenceFramePropertiesProxy : MultiObjectProxy<IDatumReferenceFrameEval>
    {
        /// <summary>
        /// drfs is both scanned here for labels and handed to the base class as the targets; an
        /// empty collection leaves every level flag false, so no rows are added at all.
        /// </summary>
        public DatumReferenceFramePropertiesProxy(ICollection<IDatumReferenceFrameEval> drfs, bool modifiesDocument)
            : base(drfs, modifiesDocument, true, false)
        {
            bool primary = false;
            bool secondary = false;
            bool tertiary = false;
            bool designated = false;
            // hasConical and hasSpherical are shared by all three levels and are set together: a
            // conical feature in any scanned list adds the line and point rows to every level that
            // is present.
            bool hasConical = false;
            bool hasSpherical = false;

            // A level no frame uses keeps an empty label, and the rows built for that level are
            // never added.
            string primaryStr = String.Empty;
            string secondaryStr = String.Empty;
            string tertiaryStr = String.Empty;

            foreach (IDatumReferenceFrameEval drf in drfs)
            {
                // A level flag turns true at the first frame whose list for that level is
                // nonempty, and later frames are then skipped for that level; with F1 having no
                // primary and F2 having primary A and B, F2 sets the label, and a later frame with
                // primary C changes nothing.
                if (!primary && drf.Primary.Count() > 0)
                {
                    primary = true;
                    foreach (IDatumFeature feature in drf.Primary)
                    {
                        if (feature.Feature is IConicalSurfaceFeature)
                        {
                            hasConical = true;
                            hasSpherical = true;
                        }

                        // Labels are joined with a dash and no leading dash: A gives A, then B
                        // gives A-B, then C gives A-B-C.
                        primaryStr += primaryStr.Length > 0 ? "-" + feature.Label : feature.Label;
                    }

                    // The joined labels go in parentheses after the PrimaryDatumGroup resource
                    // text, so the example above ends in (A-B).
                    primaryStr = OblaLio.Properties.Resources.PrimaryDatumGroup + " (" + primaryStr + ")";
                }

                // The secondary scan keeps its own first-frame rule, independent of the primary
                // one, so the primary and secondary labels may come from different frames.
                if (!secondary && drf.Secondary.Count() > 0)
                {
                    secondary = true;
                    foreach (IDatumFeature feature in drf.Secondary)
                    {
                        if (feature.Feature is IConicalSurfaceFeature)
                        {
                            hasConical = true;
                            hasSpherical = true;
                        }

                        secondaryStr += secondaryStr.Length > 0 ? "-" + feature.Label : feature.Label;
                    }

                    secondaryStr = OblaLio.Properties.Resources.SecondaryDatumGroup + " (" + secondaryStr + ")";
                }

                // Same scan and label rule for the tertiary list.
                if (!tertiary && drf.Tertiary.Count() > 0)
                {
                    tertiary = true;
                    foreach (IDatumFeature feature in drf.Tertiary)
                    {
                        if (feature.Feature is IConicalSurfaceFeature)
                        {
                            hasConical = true;
                            hasSpherical = true;
                        }
                        tertiaryStr += tertiaryStr.Length > 0 ? "-" + feature.Label : feature.Label;
                    }

                    tertiaryStr = OblaLio.Properties.Resources.TertiaryDatumGroup + " (" + tertiaryStr + ")";
                }
            }

            // Each row receives its getter's current result as the initial value and also the
            // getter and setter as delegates, so the value can be read again later. The three
            // degree-of-freedom rows share the same resource in the second argument and differ by
            // identifier and level label.
            PropertyData constrainedByPrimary = new PropertyData("DegreesOfFreedomConstrainedByPrimary", OblaLio.Properties.Resources.ConstrainedDegreesOfFreedom, typeof(string), primaryStr,
                                                        OblaLio.Properties.Resources.EmptyHelp,
                                                        this.GetDegreesOfFreedomConstrainedByPrimary(),
                                                        new SetterDelegate(this.SetDegreesOfFreedomConstrainedByPrimary),
                                                        new GetterDelegate(this.GetDegreesOfFreedomConstrainedByPrimary),
                                                        null,
                                                        OblaLio.Properties.Resources.ChangeDegreesOfFreedomConstrainedByPrimary);
            PropertyData constrainedBySecondary = new PropertyData("DegreesOfFreedomConstrainedBySecondary", OblaLio.Properties.Resources.ConstrainedDegreesOfFreedom, typeof(string), secondaryStr,
                                            OblaLio.Properties.Resources.EmptyHelp,
                                            this.GetDegreesOfFreedomConstrainedBySecondary(),
                                            new SetterDelegate(this.SetDegreesOfFreedomConstrainedBySecondary),
                                            new GetterDelegate(this.GetDegreesOfFreedomConstrainedBySecondary),
                                            null,
                                            OblaLio.Properties.Resources.ChangeDegreesOfFreedomConstrainedBySecondary);
            PropertyData constrainedByTertiary = new PropertyData("DegreesOfFreedomConstrainedByTertiary", OblaLio.Properties.Resources.ConstrainedDegreesOfFreedom, typeof(string), tertiaryStr,
                                            OblaLio.Properties.Resources.EmptyHelp,
                                            this.GetDegreesOfFreedomConstrainedByTertiary(),
                                            new SetterDelegate(this.SetDegreesOfFreedomConstrainedByTertiary),
                                            new GetterDelegate(this.GetDegreesOfFreedomConstrainedByTertiary),
                                            null,
                                            OblaLio.Properties.Resources.ChangeDegreesOfFreedomConstrainedByTertiary);

            // The boolean rows use a PropertyData overload that also takes BooleanConverter as the
            // converter type, so they are edited as true or false.
            PropertyData orientationPrimary = new PropertyData("PrimaryOrientationOnly", OblaLio.Properties.Resources.OrientationConstraintOnly, typeof(bool), primaryStr,
                                              OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                              this.GetPrimaryOrientationConstraintOnly(),
                                              new SetterDelegate(this.SetPrimaryOrientationConstraintOnly),
                                              new GetterDelegate(this.GetPrimaryOrientationConstraintOnly),
                                              null, false, OblaLio.Properties.Resources.OrientationConstraintOnly);
            PropertyData orientationSecondary = new PropertyData("SecondaryOrientationOnly", OblaLio.Properties.Resources.OrientationConstraintOnly, typeof(bool), secondaryStr,
                                                OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                                this.GetSecondaryOrientationConstraintOnly(),
                                                new SetterDelegate(this.SetSecondaryOrientationConstraintOnly),
                                                new GetterDelegate(this.GetSecondaryOrientationConstraintOnly),
                                                null, false, OblaLio.Properties.Resources.OrientationConstraintOnly);
            PropertyData orientationTertiary = new PropertyData("TertiaryOrientationOnly", OblaLio.Properties.Resources.OrientationConstraintOnly, typeof(bool), tertiaryStr,
                                               OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                               this.GetTertiaryOrientationConstraintOnly(),
                                               new SetterDelegate(this.SetTertiaryOrientationConstraintOnly),
                                               new GetterDelegate(this.GetTertiaryOrientationConstraintOnly),
                                               null, false, OblaLio.Properties.Resources.OrientationConstraintOnly);

            PropertyData planePrimary = new PropertyData("OnlyPlaneIsNeededFromPrimary", OblaLio.Properties.Resources.OnlyPlaneIsNeeded, typeof(bool), primaryStr,
                                        OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                        this.GetOnlyPlaneIsNeededFromPrimary(),
                                        new SetterDelegate(this.SetOnlyPlaneIsNeededFromPrimary),
                                        new GetterDelegate(this.GetOnlyPlaneIsNeededFromPrimary),
                                        null, false, OblaLio.Properties.Resources.OnlyPlaneIsNeeded);
            PropertyData planeSecondary = new PropertyData("OnlyPlaneIsNeededFromSecondary", OblaLio.Properties.Resources.OnlyPlaneIsNeeded, typeof(bool), secondaryStr,
                                          OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                          this.GetOnlyPlaneIsNeededFromSecondary(),
                                          new SetterDelegate(this.SetOnlyPlaneIsNeededFromSecondary),
                                          new GetterDelegate(this.GetOnlyPlaneIsNeededFromSecondary),
                                          null, false, OblaLio.Properties.Resources.OnlyPlaneIsNeeded);
            PropertyData planeTertiary = new PropertyData("OnlyPlaneIsNeededFromTertiary", OblaLio.Properties.Resources.OnlyPlaneIsNeeded, typeof(bool), tertiaryStr,
                                         OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                         this.GetOnlyPlaneIsNeededFromTertiary(),
                                         new SetterDelegate(this.SetOnlyPlaneIsNeededFromTertiary),
                                         new GetterDelegate(this.GetOnlyPlaneIsNeededFromTertiary),
                                         null, false, OblaLio.Properties.Resources.OnlyPlaneIsNeeded);

            PropertyData lineFromPrimary = new PropertyData("OnlyStraightLineIsNeededFromPrimary", OblaLio.Properties.Resources.OnlyStraightLineIsNeeded, typeof(bool), primaryStr,
                                           OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                           this.GetOnlyStraightLineIsNeededFromPrimary(),
                                           new SetterDelegate(this.SetOnlyStraightLineIsNeededFromPrimary),
                                           new GetterDelegate(this.GetOnlyStraightLineIsNeededFromPrimary),
                                           null, false, OblaLio.Properties.Resources.OnlyStraightLineIsNeeded);
            PropertyData lineFromSecondary = new PropertyData("OnlyStraightLineIsNeededFromSecondary", OblaLio.Properties.Resources.OnlyStraightLineIsNeeded, typeof(bool), secondaryStr,
                                             OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                             this.GetOnlyStraightLineIsNeededFromSecondary(),
                                             new SetterDelegate(this.SetOnlyStraightLineIsNeededFromSecondary),
                                             new GetterDelegate(this.GetOnlyStraightLineIsNeededFromSecondary),
                                             null, false, OblaLio.Properties.Resources.OnlyStraightLineIsNeeded);
            PropertyData lineFromTertiary = new PropertyData("OnlyStraightLineIsNeededFromTertiary", OblaLio.Properties.Resources.OnlyStraightLineIsNeeded, typeof(bool), tertiaryStr,
                                            OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                            this.GetOnlyStraightLineIsNeededFromTertiary(),
                                            new SetterDelegate(this.SetOnlyStraightLineIsNeededFromTertiary),
                                            new GetterDelegate(this.GetOnlyStraightLineIsNeededFromTertiary),
                                            null, false, OblaLio.Properties.Resources.OnlyStraightLineIsNeeded);

            PropertyData pointFromPrimary = new PropertyData("OnlyPointIsNeededFromPrimary", OblaLio.Properties.Resources.OnlyPointIsNeeded, typeof(bool), primaryStr,
                                            OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                            this.GetOnlyPointIsNeededFromPrimary(),
                                            new SetterDelegate(this.SetOnlyPointIsNeededFromPrimary),
                                            new GetterDelegate(this.GetOnlyPointIsNeededFromPrimary),
                                            null, false, OblaLio.Properties.Resources.OnlyPointIsNeeded);
            PropertyData pointFromSecondary = new PropertyData("OnlyPointIsNeededFromSecondary", OblaLio.Properties.Resources.OnlyPointIsNeeded, typeof(bool), secondaryStr,
                                              OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                              this.GetOnlyPointIsNeededFromSecondary(),
                                              new SetterDelegate(this.SetOnlyPointIsNeededFromSecondary),
                                              new GetterDelegate(this.GetOnlyPointIsNeededFromSecondary),
                                              null, false, OblaLio.Properties.Resources.OnlyPointIsNeeded);
            PropertyData pointFromTertiary = new PropertyData("OnlyPointIsNeededFromTertiary", OblaLio.Properties.Resources.OnlyPointIsNeeded, typeof(bool), tertiaryStr,
                                             OblaLio.Properties.Resources.EmptyHelp, null, typeof(BooleanConverter),
                                             this.GetOnlyPointIsNeededFromTertiary(),
                                             new SetterDelegate(this.SetOnlyPointIsNeededFromTertiary),
                                             new GetterDelegate(this.GetOnlyPointIsNeededFromTertiary),
                                             null, false, OblaLio.Properties.Resources.OnlyPointIsNeeded);

            // One ReadOnlyAttribute.Yes array is shared by the three degree-of-freedom rows, which
            // makes them read-only in the grid.
            Attribute[] attributes = new Attribute[] { ReadOnlyAttribute.Yes };

            constrainedByPrimary.Attributes = attributes;
            constrainedBySecondary.Attributes = attributes;
            constrainedByTertiary.Attributes = attributes;

            // Rows are added level by level, primary first, so a level's rows stay together and
            // appear only for levels found in the scan; the degree-of-freedom and orientation rows
            // are always added for a present level, the others only when their flag is set.
            if (primary)
            {
                this.Properties.Add(constrainedByPrimary);
                this.Properties.Add(orientationPrimary);
                if (designated)
                {
                    this.Properties.Add(planePrimary);
                }
                if (hasConical)
                {
                    this.Properties.Add(lineFromPrimary);
                }
                if (hasSpherical)
                {
                    this.Properties.Add(pointFromPrimary);
                }
            }

            if (secondary)
            {
                this.Properties.Add(constrainedBySecondary);
                this.Properties.Add(orientationSecondary);
                if (designated)
                {
                    this.Properties.Add(planeSecondary);
                }
                if (hasConical)
                {
                    this.Properties.Add(lineFromSecondary);
                }
                if (hasSpherical)
                {
                    this.Properties.Add(pointFromSecondary);
                }
            }

            if (tertiary)
            {
                this.Properties.Add(constrainedByTertiary);
                this.Properties.Add(orientationTertiary);
                if (designated)
                {
                    this.Properties.Add(planeTertiary);
                }
                if (hasConical)
                {
                    this.Properties.Add(lineFromTertiary);
                }
                if (hasSpherical)
                {
                    this.Properties.Add(pointFromTertiary);
                }
            }
        }

        /// <summary>
        /// Returns null when none of the targets is live any more, so a caller must be ready for no
        /// proxy. Otherwise a new proxy is built over the live frames with the same
        /// ModifiesDocument setting, which re-runs the constructor's scan and may give a different
        /// set of rows.
        /// </summary>
        public override IMultiPropertyProxy CreateRefreshedCopy()
        {
            ICollection<IDatumReferenceFrameEval> datumReferenceFrames = this.GetLiveTargets();

            if (datumReferenceFrames.Count == 0)
            {
                return null;
            }

            return new DatumReferenceFramePropertiesProxy(datumReferenceFrames, this.ModifiesDocument);
        }

        /// <summary>
        /// Adds nothing beyond what the base class adds.
        /// </summary>
        protected override void AddDebugProperties()
        {
            base.AddDebugProperties();
        }

        /// <summary>
        /// Reads the primary degrees of freedom, passing false, through
        /// GetCommonValueInLiveTargets, so with several frames the row shows one value for all live
        /// targets; what it shows when they differ is decided by that base method.
        /// </summary>
        private object GetDegreesOfFreedomConstrainedByPrimary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.DegreesOfFreedomConstrainedByPrimary(false));
        }

        private void SetDegreesOfFreedomConstrainedByPrimary(object value)
        {
        }

        /// <summary>
        /// Same read as the primary getter, applied to the secondary level.
        /// </summary>
        private object GetDegreesOfFreedomConstrainedBySecondary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.DegreesOfFreedomConstrainedBySecondary(false));
        }

        private void SetDegreesOfFreedomConstrainedBySecondary(object value)
        {
        }

        private object GetDegreesOfFreedomConstrainedByTertiary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.DegreesOfFreedomConstrainedByTertiary(false));
        }

        private void SetDegreesOfFreedomConstrainedByTertiary(object value)
        {
        }

        /// <summary>
        /// Parses a designated degrees-of-freedom string and applies it to one datum level of every
        /// target frame, with datumIndex 1, 2 or 3 choosing primary, secondary or tertiary; any
        /// other index changes nothing. The accepted form is single letters separated by commas,
        /// such as x,y,u. A format error, or a letter the level does not offer, reports
        /// ErrorInDesignatedDegreesOfFreedomFormat on the session status queue and returns.
        /// </summary>
        private void SetDegreesOfFreedom(String designatedDegreesOfFreedom, int datumIndex)
        {
            // Trimming first keeps surrounding spaces out of the length check below, so " x,y " is
            // read as x,y.
            designatedDegreesOfFreedom = designatedDegreesOfFreedom.Trim();
            
            // Check first if the string is valid
            Boolean isStringInvalid = false;
            // A valid string of n letters has 2n-1 characters, which is always odd: x is 1, x,y is
            // 3, x,y,z is 5. So any nonempty even length, such as x,y, with its trailing comma
            // (4), is rejected at once.
            if (designatedDegreesOfFreedom.Length > 0 && designatedDegreesOfFreedom.Length % 2 == 0)
            {
                isStringInvalid = true;
            }
            else if (designatedDegreesOfFreedom.Length > 1)
            {
                // For odd lengths above one, every odd index must hold a comma: in x,y,z indices 1
                // and 3 are commas, while x;y fails at index 1. Letters at even indices are not
                // checked here but later, against the level's available degrees.
                for (int i = 1; i < designatedDegreesOfFreedom.Length; i += 2)
                {
                    if (designatedDegreesOfFreedom[i] != ',')
                    {
                        isStringInvalid = true;
                        break;
                    }
                }
            }

            // On a format error no frame has been touched yet.
            if (isStringInvalid == true)
            {
                Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.ErrorInDesignatedDegreesOfFreedomFormat);
                return; // Nothing more to do
            }
            // Strip away the commas
            designatedDegreesOfFreedom = designatedDegreesOfFreedom.Replace(",", "");
            // Remove redundant duplicate degrees of freedom
            designatedDegreesOfFreedom = new String(designatedDegreesOfFreedom.ToCharArray().Distinct().ToArray());

            // Each frame is handled on its own, because the degrees a level offers are read per
            // frame.
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                
                // A new list for each frame, so letters collected for one frame never carry into
                // the next.
                List<DegreeOfFreedom> designatedDegrees = new List<DegreeOfFreedom>();

                // An empty string sets an empty list of designated degrees of freedom
                if (String.IsNullOrEmpty(designatedDegreesOfFreedom))
                {
                    if (datumIndex == 1)
                    {
                        drf.SetDesignatedDegreesOfFreedomConstrainedByPrimary(designatedDegrees);
                    }
                    else if (datumIndex == 2)
                    {
                        drf.SetDesignatedDegreesOfFreedomConstrainedBySecondary(designatedDegrees);
                    }
                    else if (datumIndex == 3)
                    {
                        drf.SetDesignatedDegreesOfFreedomConstrainedByTertiary(designatedDegrees);
                    }
                }
                else
                {
                    // The level's available degrees are read with true as the argument, while the
                    // getters above pass false. Commas are removed so that both strings hold bare
                    // letters.
                    string degreesOfFreedom = "";
                    if (datumIndex == 1)
                    {
                        degreesOfFreedom = drf.DegreesOfFreedomConstrainedByPrimary(true).Replace(",", "");
                    }
                    else if (datumIndex == 2)
                    {
                        degreesOfFreedom = drf.DegreesOfFreedomConstrainedBySecondary(true).Replace(",", "");
                    }
                    else if (datumIndex == 3)
                    {
                        degreesOfFreedom = drf.DegreesOfFreedomConstrainedByTertiary(true).Replace(",", "");
                    }
                    // This compares counts only: when the designated letters are as many as the
                    // level offers, for example uxy against xyu, the frame gets null instead of a
                    // list and skips the letter loop below.
                    if (degreesOfFreedom.Length == designatedDegreesOfFreedom.Length)
                    {
                        if (datumIndex == 1)
                        {
                            drf.SetDesignatedDegreesOfFreedomConstrainedByPrimary(null);
                        }
                        else if (datumIndex == 2)
                        {
                            drf.SetDesignatedDegreesOfFreedomConstrainedBySecondary(null);
                        }
                        else if (datumIndex == 3)
                        {
                            drf.SetDesignatedDegreesOfFreedomConstrainedByTertiary(null);
                        }
                        continue;
                    }


                    // Each distinct letter must appear in the level's available degrees, and the
                    // first that does not stops the loop. x, y and z map to translations and u, v
                    // and w to rotations about x, y and z, so x,u yields xTranslation and
                    // xRotation.
                    foreach (char dof in designatedDegreesOfFreedom)
                    {
                        // Check if dof in not present in the degreesOfFreedom
                        if (degreesOfFreedom.Contains(dof) == false)
                        {
                            isStringInvalid = true;
                            break; // No need to check further; the string is invalid
                        }
                        // Add to the designatedDegrees
                        switch (dof)
                        {
                            case 'x':
                                {
                                    designatedDegrees.Add(DegreeOfFreedom.xTranslation);
                                    break;
                                }
                            case 'y':
                                {
                                    designatedDegrees.Add(DegreeOfFreedom.yTranslation);
                                    break;
                                }
                            case 'z':
                                {
                                    designatedDegrees.Add(DegreeOfFreedom.zTranslation);
                                    break;
                                }
                            case 'u':
                                {
                                    designatedDegrees.Add(DegreeOfFreedom.xRotation);
                                    break;
                                }
                            case 'v':
                                {
                                    designatedDegrees.Add(DegreeOfFreedom.yRotation);
                                    break;
                                }
                            case 'w':
                                {
                                    designatedDegrees.Add(DegreeOfFreedom.zRotation);
                                    break;
                                }
                        }
                    }
                    // This return happens inside the frame loop, so frames handled before this one
                    // keep the degrees already set on them, while this frame and later ones are
                    // left unchanged.
                    if (isStringInvalid == true)
                    {
                        Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.ErrorInDesignatedDegreesOfFreedomFormat);
                        return; // Nothing more to do
                    }
                    else 
                    {
                        // A list is applied only when every one of its letters passed, and it
                        // replaces that level's designated degrees for this frame.
                        if (datumIndex == 1)
                        {
                            drf.SetDesignatedDegreesOfFreedomConstrainedByPrimary(designatedDegrees);
                        }
                        else if (datumIndex == 2)
                        {
                            drf.SetDesignatedDegreesOfFreedomConstrainedBySecondary(designatedDegrees);
                        }
                        else if (datumIndex == 3)
                        {
                            drf.SetDesignatedDegreesOfFreedomConstrainedByTertiary(designatedDegrees);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The boolean getters all follow this pattern: the level's flag is read through
        /// GetCommonValueInLiveTargets, so several frames show one shared value.
        /// </summary>
        private object GetPrimaryOrientationConstraintOnly()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.PrimaryForOrientationConstraintOnly);
        }

        /// <summary>
        /// The boolean setters write to every entry of Targets, while the getters read the live
        /// targets. The (Boolean) unboxing throws if the value is null or not a bool, so the row
        /// must hand over a bool.
        /// </summary>
        private void SetPrimaryOrientationConstraintOnly(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.PrimaryForOrientationConstraintOnly = (Boolean)value;
            }
        }
        private object GetSecondaryOrientationConstraintOnly()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.SecondaryForOrientationConstraintOnly);
        }

        private void SetSecondaryOrientationConstraintOnly(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.SecondaryForOrientationConstraintOnly = (Boolean)value;
            }
        }
        private object GetTertiaryOrientationConstraintOnly()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.TertiaryForOrientationConstraintOnly);
        }

        private void SetTertiaryOrientationConstraintOnly(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.TertiaryForOrientationConstraintOnly = (Boolean)value;
            }
        }

        private object GetOnlyPlaneIsNeededFromPrimary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.OnlyPlaneIsNeededFromPrimary);
        }

        private void SetOnlyPlaneIsNeededFromPrimary(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.OnlyPlaneIsNeededFromPrimary = (Boolean)value;
            }
        }
        private object GetOnlyPlaneIsNeededFromSecondary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.OnlyPlaneIsNeededFromSecondary);
        }

        private void SetOnlyPlaneIsNeededFromSecondary(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.OnlyPlaneIsNeededFromSecondary = (Boolean)value;
            }
        }
        private object GetOnlyPlaneIsNeededFromTertiary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.OnlyPlaneIsNeededFromTertiary);
        }

        private void SetOnlyPlaneIsNeededFromTertiary(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.OnlyPlaneIsNeededFromTertiary = (Boolean)value;
            }
        }

        /// <summary>
        /// Line flags are read and written like the orientation flags, but their rows appear only
        /// when the scan found a conical datum feature.
        /// </summary>
        private object GetOnlyStraightLineIsNeededFromPrimary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.OnlyStraightLineIsNeededFromPrimary);
        }

        private void SetOnlyStraightLineIsNeededFromPrimary(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.OnlyStraightLineIsNeededFromPrimary = (Boolean)value;
            }
        }
        private object GetOnlyStraightLineIsNeededFromSecondary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.OnlyStraightLineIsNeededFromSecondary);
        }

        private void SetOnlyStraightLineIsNeededFromSecondary(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.OnlyStraightLineIsNeededFromSecondary = (Boolean)value;
            }
        }
        private object GetOnlyStraightLineIsNeededFromTertiary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.OnlyStraightLineIsNeededFromTertiary);
        }

        private void SetOnlyStraightLineIsNeededFromTertiary(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.OnlyStraightLineIsNeededFromTertiary = (Boolean)value;
            }
        }

        /// <summary>
        /// Point flags follow the same pattern, and their rows depend on hasSpherical, which the
        /// constructor sets together with hasConical.
        /// </summary>
        private object GetOnlyPointIsNeededFromPrimary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.OnlyPointIsNeededFromPrimary);
        }

        private void SetOnlyPointIsNeededFromPrimary(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.OnlyPointIsNeededFromPrimary = (Boolean)value;
            }
        }
        private object GetOnlyPointIsNeededFromSecondary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.OnlyPointIsNeededFromSecondary);
        }

        private void SetOnlyPointIsNeededFromSecondary(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.OnlyPointIsNeededFromSecondary = (Boolean)value;
            }
        }
        private object GetOnlyPointIsNeededFromTertiary()
        {
            return this.GetCommonValueInLiveTargets(drf => drf.OnlyPointIsNeededFromTertiary);
        }

        private void SetOnlyPointIsNeededFromTertiary(object value)
        {
            foreach (var target in this.Targets)
            {
                var drf = target as IDatumReferenceFrameEval;
                drf.OnlyPointIsNeededFromTertiary = (Boolean)value;
            }
        }
    }
}
