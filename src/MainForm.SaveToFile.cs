/*
 * Serializes the whole design to an XML protocol file and also holds the export menu actions.
 * saveToFile walks ListObjects slide by slide. Under each slide it writes every frame and control
 * sequence that the slide's Contain check accepts and records their list indices. It then gathers
 * every object never written into one trailing slide element, so each frame and control sequence
 * reaches the file at least once. Frames carry their plain, permutation, imported and stochastic
 * sequences along with spot lists, and control sequences are wrapped in pseudo-frames. The export
 * handlers take the grid sheets in MySheets and either write one text file per layer or pass the
 * sheets to the printer export dialog.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ValnoNo
{
    public partial class MainForm : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Writes the whole design as one XML protocol: a root "protocol" element with the slide
        /// and synthesizer settings, then one "slide" element per slide holding its frames and
        /// control sequences, and last a catch-all slide for anything not inside a slide. Marks the
        /// design as saved only after the writer is closed. If anything in between throws, the file
        /// stays open and the design stays marked unsaved.
        /// </summary>
        private void saveToFile(string filename)
        {
            // Indentation only affects how readable the file is. The element and attribute
            // structure is the same with or without it.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "    ";
            settings.ConformanceLevel = ConformanceLevel.Auto;

            // ConformanceLevel.Auto lets the writer start without an XML declaration requirement
            // being enforced on fragments. Only the single "protocol" root is written, so the
            // output is a well-formed document.
            XmlWriter xml = XmlWriter.Create(filename, settings);

            /// Keeping track the exported frames and control sequences
            ArrayList listIDFrames = new ArrayList();
            // Each list holds boxed int indices: listIDCSEqs indexes ListObjects.ListSequences,
            // and the list above it indexes ListObjects.ListFrames. They start empty on every
            // call, so what counts as written never carries over from an earlier save.
            ArrayList listIDCSEqs = new ArrayList();

            // This root element stays open for the whole method and is closed just before Flush.
            // Every template and slide element written below is its child.
            xml.WriteStartElement("protocol");
            // All protocol attributes must be written before the first child element, the
            // template, is started. XmlWriter cannot add attributes to an element once content
            // follows, so any new root attribute belongs above the template block.
            xml.WriteAttributeString("max_peptide_length", maxPeptideLength.ToString());
            // The writing program's Parameters.VERSION string is stored with the design, next to
            // its name and slide size.
            xml.WriteAttributeString("version", Parameters.VERSION);
            xml.WriteAttributeString("name", this.SlideName);
            xml.WriteAttributeString("slide_width", this.SlideWidth.ToString());
            xml.WriteAttributeString("slide_height", this.SlideHeight.ToString());
            xml.WriteAttributeString("synthesizer_type", this.SynthesizerType.ToString());
            xml.WriteAttributeString("unit", unit.ToString());
            // The amino acid alphabet is saved as a single string from util.getStringAminoAcids.
            // Any letters used in sequence texts later in the file are written as plain text with
            // no reference to this list.
            xml.WriteAttributeString("alphabet_sequence", this.util.getStringAminoAcids());
            // The analyzer attribute is written only when the value is non-zero, so a reader must
            // treat a missing attribute as 0. The same flag decides whether frames and control
            // sequences get their position attributes.
            if (this.fromAnalyzer != 0)
            {
                // The value is written with its plain ToString, so whatever nonzero number
                // fromAnalyzer holds is kept as is.
                xml.WriteAttributeString("analyzer", this.fromAnalyzer.ToString());
            }
            // The settings written depend on the synthesizer type. Type 0 writes spot pitch and
            // diameter. Type 1 writes pixel-based spot geometry and the optional printing-unit
            // template. Any other type writes only the working-area-free common attributes.
            if (this.SynthesizerType == 0)
            {
                // Type 0 stores the origin of the first spot, the spacing between spots in x and
                // y, and the spot diameter, followed by the working area rectangle.
                xml.WriteAttributeString("spot_x0", this.SpotX0.ToString());
                xml.WriteAttributeString("spot_y0", this.SpotY0.ToString());
                xml.WriteAttributeString("spot_distantx", this.SpotDistantX.ToString());
                xml.WriteAttributeString("spot_distanty", this.SpotDistantY.ToString());
                xml.WriteAttributeString("spot_diameter", this.SpotDiameter.ToString());
                xml.WriteAttributeString("work_x", this.WorkingAreaX.ToString());
                xml.WriteAttributeString("work_y", this.WorkingAreaY.ToString());
                xml.WriteAttributeString("work_width", this.WorkingAreaWidth.ToString());
                xml.WriteAttributeString("work_height", this.WorkingAreaHeight.ToString());
            }

            // This check is separate from the type 0 check, not an else branch. SynthesizerType
            // can equal only one of the two, so at most one block of geometry attributes is
            // written.
            if (this.SynthesizerType == 1)
            {
                xml.WriteAttributeString("work_x", this.WorkingAreaX.ToString());
                xml.WriteAttributeString("work_y", this.WorkingAreaY.ToString());
                xml.WriteAttributeString("work_width", this.WorkingAreaWidth.ToString());
                xml.WriteAttributeString("work_height", this.WorkingAreaHeight.ToString());
                // Type 1 stores the working area twice: in the units of the block above and in
                // pixels, followed by the size of one pixel.
                xml.WriteAttributeString("work_width_pixel", this.WorkingAreaWidthP.ToString());
                xml.WriteAttributeString("work_height_pixel", this.WorkingAreaHeightP.ToString());
                xml.WriteAttributeString("pixel_width", this.PixelWidth.ToString());
                xml.WriteAttributeString("pixel_height", this.PixelHeight.ToString());
                // The spot shape and size and the spot's start and pixel count in each direction
                // define the spot in pixels.
                xml.WriteAttributeString("spot_shape", this.SpotShape.ToString());
                xml.WriteAttributeString("spot_width", this.SpotWidth.ToString());
                xml.WriteAttributeString("spot_height", this.SpotHeight.ToString());
                xml.WriteAttributeString("spot_horizontal_start", this.SpotHorizontalStart.ToString());
                xml.WriteAttributeString("spot_horizontal_pixels", this.SpotHorizontalPixels.ToString());
                xml.WriteAttributeString("spot_vertical_start", this.SpotVerticalStart.ToString());
                xml.WriteAttributeString("spot_vertical_pixels", this.SpotVerticalPixels.ToString());
                ///---For template---
                if (this.ListPrintingUnits.Count > 0)
                {
                    // The template element appears only when printing units exist. Because it is
                    // the first child of protocol, it comes before every slide element in the
                    // file.
                    xml.WriteStartElement("template");
                    for (int i = 0; i < this.ListPrintingUnits.Count; i++)
                    {
                        // ListPrintingUnits is an untyped ArrayList, so an element that is not a
                        // PrintingUnit throws InvalidCastException here. That happens after the
                        // root and template elements are already open.
                        PrintingUnit p = (PrintingUnit)this.ListPrintingUnits[i];
                        xml.WriteStartElement("printing_unit");
                        // Each printing unit repeats the four spot start and pixel count
                        // attributes of the protocol level, with its own values and a name.
                        xml.WriteAttributeString("name", p.Name);
                        xml.WriteAttributeString("spot_horizontal_start", p.SpotHorizontalStart.ToString());
                        xml.WriteAttributeString("spot_horizontal_pixels", p.SpotHorizontalPixels.ToString());
                        xml.WriteAttributeString("spot_vertical_start", p.SpotVerticalStart.ToString());
                        xml.WriteAttributeString("spot_vertical_pixels", p.SpotVerticalPixels.ToString());
                        // This closes one printing_unit. The end after the loop closes the
                        // template, returning the writer to the root.
                        xml.WriteEndElement();
                    }
                    xml.WriteEndElement();
                }               
            }
                       
            /// Write the protocol
            for (int i = 0; i < this.ListObjects.ListSlides.Count; i++)
            {
                // Slides are written in list order. Each slide element opened here is closed only
                // after its frames, control sequence wrappers and optional barcode spots.
                Slide slide = (Slide)this.ListObjects.ListSlides[i];
                xml.WriteStartElement("slide");
                // Slide start row and column are absolute grid positions. Frames and control
                // sequences placed under this slide keep their own absolute positions, not offsets
                // from these.
                xml.WriteAttributeString("name", slide.Name);
                xml.WriteAttributeString("start_row", slide.StartRow.ToString());
                xml.WriteAttributeString("start_col", slide.StartColumn.ToString());
                xml.WriteAttributeString("width", slide.Width.ToString());
                xml.WriteAttributeString("height", slide.Height.ToString());

                // The six slide control sequences are stored as plain string attributes, one per
                // slot, whether or not a slot is in use.
                xml.WriteAttributeString("control_seq_1", slide.ControlSequence1);
                xml.WriteAttributeString("control_seq_2", slide.ControlSequence2);
                xml.WriteAttributeString("control_seq_3", slide.ControlSequence3);
                xml.WriteAttributeString("control_seq_4", slide.ControlSequence4);
                xml.WriteAttributeString("control_seq_5", slide.ControlSequence5);
                xml.WriteAttributeString("control_seq_6", slide.ControlSequence6);
                xml.WriteAttributeString("border_pattern", slide.BorderPattern);
                // Slide, plain sequence and control wrapper elements all carry type "1". Frames
                // use "2", so the type value alone does not tell element kinds apart.
                xml.WriteAttributeString("type", "1");

                // The boolean is stored as "1" or "0" rather than "True" or "False".
                int imported = 0;
                if (slide.importedBarcode == true)
                {
                    imported = 1;
                }
                // For example, an imported barcode writes imported_barcode="1", and anything else
                // writes "0".
                xml.WriteAttributeString("imported_barcode", imported.ToString());

                // Every frame is tested against every slide, so the work grows as slides times
                // frames. A frame accepted by two slides is written in full under each.
                for (int j = 0; j < this.ListObjects.ListFrames.Count; j++)
                {
                    // j is the frame's position in ListFrames. That index, not the frame object,
                    // is what gets recorded once the frame is written.
                    PFrame frame = (PFrame)this.ListObjects.ListFrames[j];
                    // A frame is written under every slide whose Contain check passes. Its index
                    // is then recorded in listIDFrames so the catch-all pass further down skips
                    // it.
                    if (slide.Contain(frame))
                    {
                        // Unlike the sequences inside it, the frame's start row and column are
                        // written as absolute grid positions.
                        xml.WriteStartElement("frame");
                        xml.WriteAttributeString("name", frame.Name);
                        xml.WriteAttributeString("start_row", frame.StartRow.ToString());
                        xml.WriteAttributeString("start_col", frame.StartColumn.ToString());
                        xml.WriteAttributeString("width", frame.Width.ToString());
                        xml.WriteAttributeString("height", frame.Height.ToString());
                        xml.WriteAttributeString("type", "2");
                        ///---The bacground---
                        if (frame.isApplyGrid)
                        {
                            // These five grid attributes appear only when isApplyGrid is set. A
                            // frame without them in the file had no background grid applied when
                            // saved.
                            xml.WriteAttributeString("grid_width", frame.GridWidth.ToString());
                            xml.WriteAttributeString("grid_height", frame.GridHeight.ToString());
                            xml.WriteAttributeString("grid_control_seq_1", frame.GridControlSequence1);
                            xml.WriteAttributeString("grid_control_seq_2", frame.GridControlSequence2);
                            xml.WriteAttributeString("grid_border_pattern", frame.GridBorderPattern);
                        }
                        ///--
                        xml.WriteAttributeString("peptide_length", frame.PeptideLength.ToString());
                        // Peptide length and replica count are written for every frame. The
                        // peptide length is written again on each permutation element further
                        // down.
                        xml.WriteAttributeString("replicas", frame.NumReplicas.ToString());
                        // Frame positions and origin data exist only for analyzer designs. For any
                        // other design x_pos, y_pos, original_type and parent_sequence are left
                        // out, even if the frame holds values for them.
                        if (fromAnalyzer != 0)
                        {
                            // pixel_unit picks which attribute names carry the same x_pos and
                            // y_pos values: x_pos/y_pos for mm, pic_pos_x/pic_pos_y for picture
                            // pixels. Any other value writes no position at all.
                            if (frame.pixel_unit == 0) //--> using mm
                            {
                                xml.WriteAttributeString("x_pos", frame.x_pos.ToString());
                                xml.WriteAttributeString("y_pos", frame.y_pos.ToString());
                            }
                            if (frame.pixel_unit == 1) //--> using picture's pixel
                            {
                                xml.WriteAttributeString("pic_pos_x", frame.x_pos.ToString());
                                xml.WriteAttributeString("pic_pos_y", frame.y_pos.ToString());
                            }
                            
                            // A value of -1 means no original type applies, and the attribute is
                            // left out.
                            if (frame.original_type != -1)
                            {
                                xml.WriteAttributeString("original_type", frame.original_type.ToString()); //0: seq, 1: perm, 2: Persistant, 3: Stochastic, -1: not applicable
                            }
                            // An empty parent_sequence writes nothing, so a missing attribute
                            // stands for an empty parent.
                            if (frame.parent_sequence != "")
                            {
                                xml.WriteAttributeString("parent_sequence", frame.parent_sequence);
                            }
                        }
                        ///---Associate background control sequences---
                        string associateBackground = "";
                        // The background control IDs are joined with commas and no trailing comma.
                        // For example, IDs 3, 7 and 9 become "3,7,9". With no IDs, the attribute
                        // is left out entirely.
                        for (int index = 0; index < frame.ListAssociateBackgroundControls.Count; index++)
                        {
                            // Each entry is turned into text with its own ToString, so the saved
                            // list holds whatever form that gives.
                            associateBackground += frame.ListAssociateBackgroundControls[index].ToString();
                            if (index < frame.ListAssociateBackgroundControls.Count - 1)
                            {
                                associateBackground += ",";
                            }
                        }
                        if (associateBackground != "")
                        {
                           xml.WriteAttributeString("associate_background", associateBackground);
                        }

                        ///---
                        for (int k = 0; k < frame.ListSequences.Count; k++)
                        {
                            // ListSequences is untyped. Each entry is cast to Sequence, and a
                            // non-Sequence item throws here, leaving the frame element open.
                            Sequence seq = (Sequence)frame.ListSequences[k];
                            xml.WriteStartElement("sequence");
                            xml.WriteAttributeString("name", seq.Name);
                            // Positions of sequences inside a frame are stored relative to the
                            // frame's top-left cell. For example, a sequence at row 12 in a frame
                            // starting at row 10 is saved as start_row 2. Frames and control
                            // sequences themselves are stored with absolute grid positions.
                            xml.WriteAttributeString("start_row", (seq.StartRow - frame.StartRow).ToString());
                            // The column offset is found the same way as the row offset. A
                            // sequence left of or above its frame would be saved with a negative
                            // offset.
                            xml.WriteAttributeString("start_col", (seq.StartColumn - frame.StartColumn).ToString());
                            // For plain sequences the width comes from NumColumns and the height
                            // from NumRows, not from Width and Height properties as for
                            // permutations.
                            xml.WriteAttributeString("width", seq.NumColumns.ToString());
                            xml.WriteAttributeString("height", seq.NumRows.ToString());
                            // Type "1" marks a plain sequence. Permutations share the same
                            // "sequence" element name but carry type "2" or "3".
                            xml.WriteAttributeString("type", "1");

                            // The sequence text goes into a child element rather than an
                            // attribute. XmlWriter escapes any markup characters it contains.
                            xml.WriteElementString("seq_text", seq.Text);
                            // The overlapping element has no content, only the shift step
                            // attribute.
                            xml.WriteStartElement("overlapping");
                            xml.WriteAttributeString("shiftstep", seq.NumShift.ToString());
                            xml.WriteEndElement();

                            // Every sequence element repeats the full spot list of its parent
                            // frame, not only its own spots. A frame with two sequences therefore
                            // writes the same spots twice.
                            for (int l = 0; l < frame.ListSpots.Count; l++)
                            {
                                // Spots are cast to PsDataSpot. Row, column and both positions are
                                // written as their plain ToString values.
                                PsDataSpot spot = (PsDataSpot)frame.ListSpots[l];
                                xml.WriteStartElement("spot");
                                xml.WriteAttributeString("row", spot.row.ToString());
                                xml.WriteAttributeString("column", spot.column.ToString());
                                xml.WriteAttributeString("x_pos", spot.x_pos.ToString());
                                xml.WriteAttributeString("y_pos", spot.y_pos.ToString());
                                xml.WriteEndElement();
                            }
                            // This closes the sequence element, so the next sequence or
                            // permutation starts as a sibling inside the same frame.
                            xml.WriteEndElement();
                        }
                        ///----------------
                        for (int k = 0; k < frame.ListPermutations.Count; k++)
                        {
                            // Permutations are written after all plain sequences of the frame, so
                            // within a frame every type "1" element comes before every type "2" or
                            // "3" element.
                            Permuation perm = (Permuation)frame.ListPermutations[k];
                            xml.WriteStartElement("sequence");
                            xml.WriteAttributeString("name", perm.Name);
                            xml.WriteAttributeString("start_row", (perm.StartRow - frame.StartRow).ToString());
                            xml.WriteAttributeString("start_col", (perm.StartColumn - frame.StartColumn).ToString());
                            xml.WriteAttributeString("width", perm.Width.ToString());
                            xml.WriteAttributeString("height", perm.Height.ToString());
                            // The order and empty_spot flags are written from flexibleOrder and
                            // FillEmptySpot using their default ToString form.
                            xml.WriteAttributeString("order", perm.flexibleOrder.ToString());
                            xml.WriteAttributeString("empty_spot", perm.FillEmptySpot.ToString());
                            ///---
                            xml.WriteAttributeString("peptide_length", frame.PeptideLength.ToString());
                            ///
                           
                            string type = "";
                            // A partial permutation is saved as type "2", and a full permutation
                            // as type "3".
                            if (perm.isPartialPermutation)
                            {
                                type = "2";
                            }
                            else
                            {
                                type = "3";
                            }
                            xml.WriteAttributeString("type", type);
                            // Permutable child elements appear only for partial permutations and
                            // are written before seq_text. A full permutation has only seq_text
                            // and spots.
                            if (perm.isPartialPermutation)
                            {
                                // Both lists are indexed by peptide position. The loop bound comes
                                // from Permutable alone.
                                for (int index = 0; index < perm.Permutable.Count; index++)
                                {
                                    // Permutable holds one boxed bool per peptide position.
                                    // listPermutatedAminoAcids is read at the same index, so both
                                    // lists must be at least as long as each other up to
                                    // Permutable.Count. permutated_pos is written 1-based; for
                                    // example, index 0 is saved as position 1.
                                    bool valueBool = (bool)(perm.Permutable[index]);
                                    // Positions flagged false are skipped, so the saved positions
                                    // can have gaps. For example, flags false, true, false, true
                                    // write permutated_pos 2 and 4 only.
                                    if (valueBool)
                                    {
                                        xml.WriteStartElement("permutable");
                                        xml.WriteAttributeString("permutated_pos", (index + 1).ToString());
                                        ///---Write the amino acid list
                                        xml.WriteAttributeString("amino_acids", perm.listPermutatedAminoAcids[index].ToString());
                                        // Each permutable element is closed at once, so it holds
                                        // only its two attributes.
                                        xml.WriteEndElement();
                                    }
                                }
                            }
                            // The permutation's sequence text comes from its Sequence property,
                            // unlike plain sequences, which use Text.
                            xml.WriteElementString("seq_text", perm.Sequence);
                            
                            // As with plain sequences, every permutation element repeats the
                            // frame's full spot list.
                            for (int l = 0; l < frame.ListSpots.Count; l++)
                            {
                                PsDataSpot spot = (PsDataSpot)frame.ListSpots[l];
                                xml.WriteStartElement("spot");
                                xml.WriteAttributeString("row", spot.row.ToString());
                                xml.WriteAttributeString("column", spot.column.ToString());
                                xml.WriteAttributeString("x_pos", spot.x_pos.ToString());
                                xml.WriteAttributeString("y_pos", spot.y_pos.ToString());
                                xml.WriteEndElement();
                            }
                            // This closes the permutation's sequence element before the next
                            // permutation, or before the persistent sequences that follow.
                            xml.WriteEndElement();
                        }
                        ///---"Import Sequences" Type = 4, "Stochastic Sequences" Type = 5---
                        for (int k = 0; k < frame.ListImportSequences.Count; k++)
                        {
                            // Imported sequences store a width and start and end spots but no
                            // height attribute, unlike the other sequence kinds.
                            ImportSequence impseq = (ImportSequence)frame.ListImportSequences[k];
                            // Imported and stochastic sequences share the persistent_sequence
                            // element name. Only the type attribute, "4" or "5", separates them.
                            xml.WriteStartElement("persistent_sequence");
                            xml.WriteAttributeString("name", impseq.Name);
                            xml.WriteAttributeString("start_row", (impseq.StartRow - frame.StartRow).ToString());
                            xml.WriteAttributeString("start_col", (impseq.StartColumn - frame.StartColumn).ToString());
                            xml.WriteAttributeString("width", impseq.Width.ToString());
                            // The start and end spots are written as stored, without subtracting
                            // the frame start. Only start_row and start_col are made relative.
                            xml.WriteAttributeString("startspot_row", impseq.StartSpot.Row.ToString());
                            xml.WriteAttributeString("startspot_col", impseq.StartSpot.Column.ToString());
                            xml.WriteAttributeString("endspot_row", impseq.EndSpot.Row.ToString());
                            xml.WriteAttributeString("endspot_col", impseq.EndSpot.Column.ToString());
                            xml.WriteAttributeString("type", "4");
                            // No spot list is nested here. The frame's spots for persistent
                            // sequences follow after all of them.
                            xml.WriteElementString("seq_text", impseq.Sequence);
                            xml.WriteEndElement();
                        }
                        for (int k = 0; k < frame.ListStochastics.Count; k++)
                        {
                            // Stochastic sequences use exactly the same attribute layout as
                            // imported ones, apart from type "5".
                            StochasticSequence sto = (StochasticSequence)frame.ListStochastics[k];
                            xml.WriteStartElement("persistent_sequence");
                            xml.WriteAttributeString("name", sto.Name);
                            xml.WriteAttributeString("start_row", (sto.StartRow - frame.StartRow).ToString());
                            xml.WriteAttributeString("start_col", (sto.StartColumn - frame.StartColumn).ToString());
                            xml.WriteAttributeString("width", sto.Width.ToString());
                            xml.WriteAttributeString("startspot_row", sto.StartSpot.Row.ToString());
                            xml.WriteAttributeString("startspot_col", sto.StartSpot.Column.ToString());
                            xml.WriteAttributeString("endspot_row", sto.EndSpot.Row.ToString());
                            xml.WriteAttributeString("endspot_col", sto.EndSpot.Column.ToString());
                            // Type "5" is the only difference from the imported sequence element
                            // above.
                            xml.WriteAttributeString("type", "5");
                            xml.WriteElementString("seq_text", sto.Sequence);
                            xml.WriteEndElement();
                        }
                        // For persistent sequences the frame's spots are written once, after all
                        // of them, as siblings inside the frame, rather than inside each sequence
                        // element.
                        if (frame.ListImportSequences.Count > 0 || frame.ListStochastics.Count > 0)
                        {
                            // These spots are children of the frame itself, siblings of the
                            // persistent_sequence elements. A frame with both kinds writes the
                            // list once in total.
                            for (int l = 0; l < frame.ListSpots.Count; l++)
                            {
                                PsDataSpot spot = (PsDataSpot)frame.ListSpots[l];
                                xml.WriteStartElement("spot");
                                xml.WriteAttributeString("row", spot.row.ToString());
                                xml.WriteAttributeString("column", spot.column.ToString());
                                xml.WriteAttributeString("x_pos", spot.x_pos.ToString());
                                xml.WriteAttributeString("y_pos", spot.y_pos.ToString());
                                xml.WriteEndElement();
                            }
                        }

                        // This closes the frame. Every sequence, permutation and spot for it must
                        // be written before this call, or it would end up nested in the wrong
                        // parent.
                        xml.WriteEndElement();
                        ///---Add this frame to listIDFrames
                        if (!listIDFrames.Contains(j))
                        {
                            // The Contains check keeps each index only once, even when a frame was
                            // written under several slides. The leftover test below depends on
                            // this. For example, with 5 frames, of which 3 distinct ones were
                            // written, 5 minus 3 leaves 2 to save.
                            listIDFrames.Add(j);
                        }
                    }
                }
                ///--- For control sequences 
                for (int j = 0; j < this.ListObjects.ListSequences.Count; j++)
                {
                    // Control sequences are checked against the slide separately, after all its
                    // frames. Within a slide element, every real frame therefore comes before
                    // every control sequence wrapper.
                    ControlSequence cseq = (ControlSequence)this.ListObjects.ListSequences[j];
                    // The same Contain method is called with a ControlSequence here, so its
                    // placement rule may differ from the one used for frames.
                    if (slide.Contain(cseq))
                    {
                        // A control sequence is wrapped in a pseudo-frame named "-1". The loader
                        // can tell these wrappers apart from real frames by that name. Control
                        // sequence positions stay absolute, not relative to a frame.
                        xml.WriteStartElement("frame");
                        xml.WriteAttributeString("name", "-1");
                        ///--- For custom design with Analyzer
                        if (fromAnalyzer != 0)
                        {
                            // Analyzer positions go on the wrapper frame, not on the
                            // control_sequence element. The same pixel_unit rule as for real
                            // frames picks the attribute names.
                            if (cseq.pixel_unit == 0) //--> using mm
                            {
                                xml.WriteAttributeString("x_pos", cseq.x_pos.ToString());
                                xml.WriteAttributeString("y_pos", cseq.y_pos.ToString());
                            }
                            if (cseq.pixel_unit == 1) //--> using picture's pixel
                            {
                                xml.WriteAttributeString("pic_pos_x", cseq.x_pos.ToString());
                                xml.WriteAttributeString("pic_pos_y", cseq.y_pos.ToString());
                            }
                        }

                        // The control_sequence element is the wrapper's only element child besides
                        // nothing else. Its spots are nested inside it.
                        xml.WriteStartElement("control_sequence");
                        xml.WriteAttributeString("name", cseq.Name);
                        xml.WriteAttributeString("start_row", cseq.StartRow.ToString());
                        xml.WriteAttributeString("start_col", cseq.StartColumn.ToString());
                        xml.WriteAttributeString("width", cseq.Width.ToString());
                        xml.WriteAttributeString("height", cseq.Height.ToString());
                        // Both the general type and the control type are written as numbers, and
                        // the control type decides which attributes follow.
                        xml.WriteAttributeString("type", cseq.Type.ToString());
                        xml.WriteAttributeString("control_type", cseq.ControlType.ToString());
                        // The id is written as stored.
                        xml.WriteAttributeString("id", cseq.ID.ToString());

                        // Control type 1 writes no border pattern and no sequence texts. Every
                        // other control type writes all six sequence texts and the border pattern.
                        if (cseq.ControlType != 1)
                        {
                            // The six texts are written for every control type other than 1, even
                            // when some of them are empty strings.
                            xml.WriteAttributeString("border_pattern", cseq.BorderPattern);
                            xml.WriteAttributeString("sequence_1", cseq.Sequence1);
                            xml.WriteAttributeString("sequence_2", cseq.Sequence2);
                            xml.WriteAttributeString("sequence_3", cseq.Sequence3);
                            xml.WriteAttributeString("sequence_4", cseq.Sequence4);
                            xml.WriteAttributeString("sequence_5", cseq.Sequence5);
                            xml.WriteAttributeString("sequence_6", cseq.Sequence6);
                        }

                        // A control sequence writes its own ListSpots, not a frame's. The spots
                        // sit inside control_sequence, one level deeper than a real frame's
                        // persistent spots.
                        for (int l = 0; l < cseq.ListSpots.Count; l++)
                        {
                            PsDataSpot spot = (PsDataSpot)cseq.ListSpots[l];
                            xml.WriteStartElement("spot");
                            xml.WriteAttributeString("row", spot.row.ToString());
                            xml.WriteAttributeString("column", spot.column.ToString());
                            xml.WriteAttributeString("x_pos", spot.x_pos.ToString());
                            xml.WriteAttributeString("y_pos", spot.y_pos.ToString());
                            xml.WriteEndElement();
                        }
                        
                        // The first end tag closes "control_sequence" and the second closes the
                        // "-1" wrapper frame. Dropping either one would nest the next element
                        // wrongly.
                        xml.WriteEndElement();
                        xml.WriteEndElement();
                        if (!listIDCSEqs.Contains(j))
                        {
                            // As with frames, each index is recorded once, so the leftover count
                            // below stays correct when a control sequence falls under several
                            // slides.
                            listIDCSEqs.Add(j);
                        }
                    }
                }
                // The per-cell spot block with barcodes is written only for a 16 by 24 slide whose
                // barcode was imported. For any other size, or when the barcode was not imported,
                // the barcode data is not saved. The cells are read from cellbuffer by absolute
                // grid row and column.
                if (slide.Height == 16 && slide.Width == 24 && slide.importedBarcode == true)
                {
                    // The grouping spots element comes last inside the slide, after all frames and
                    // control wrappers.
                    xml.WriteStartElement("spots");
                    // Rows run from StartRow to StartRow plus 15 and columns from StartColumn to
                    // StartColumn plus 23. A full block is therefore always 16 times 24, or 384
                    // spot elements.
                    for (int r = slide.StartRow; r < slide.StartRow + slide.Height; r++)
                    {
                        for (int c = slide.StartColumn; c < slide.StartColumn + slide.Width; c++)
                        {
                            // cellbuffer must hold a cell for every absolute position the slide
                            // covers, because each one is read without any check here.
                            BufferGeneralGrid cell = this.cellbuffer.getCell(r, c);
                            xml.WriteStartElement("spot");
                            xml.WriteAttributeString("row", r.ToString());
                            xml.WriteAttributeString("column", c.ToString());
                            // Each spot stores the mother name, daughter name and barcode strings
                            // from its buffered cell, along with its absolute row and column.
                            xml.WriteAttributeString("mother_name", cell.MotherName);
                            xml.WriteAttributeString("daughter_name", cell.DaughterName);
                            xml.WriteAttributeString("barcode", cell.Barcode);
                            xml.WriteEndElement();
                        }
                    }
                    xml.WriteEndElement();
                }
                // This closes the slide. The next slide, or the catch-all slide, then starts as a
                // sibling under protocol.
                xml.WriteEndElement();
            }
            /// ---
            /// In case there is extra frame out of the slides, we need to save it nonetheless
            if (ListObjects.ListFrames.Count - listIDFrames.Count > 0 || ListObjects.ListSequences.Count > listIDCSEqs.Count)
            {
                // The catch-all slide has an empty name and width and height of -1, and it has no
                // start row or column. A loader has to tell it apart from a real slide by these
                // values.
                xml.WriteStartElement("slide");
                // The catch-all slide is written only when some frame or control sequence was
                // never placed under a real slide. A design where every object fits a slide has no
                // such element.
                xml.WriteAttributeString("name", "");
                xml.WriteAttributeString("width", "-1");
                xml.WriteAttributeString("height", "-1");
                // Like real slides it carries type "1". It has no control sequence, border pattern
                // or imported_barcode attributes.
                xml.WriteAttributeString("type", "1");
                // This is a linear search of listIDFrames for each frame, so the cost is frames
                // times written frames. That is fine for the list sizes a slide design has. The
                // search ends with j equal to the list count only when index i was never written.
                for (int i = 0; i < this.ListObjects.ListFrames.Count; i++)
                {
                    //---Check if it's in listIDFrames or not, if not, save it---
                    int j = 0;
                    // j ends below the list count when the index is found, and equal to the count
                    // when it is not.
                    for (j = 0; j < listIDFrames.Count; j++)
                    {
                        // Entries were added as boxed ints, so unboxing with an int cast matches
                        // them.
                        int frameID = (int)listIDFrames[j];
                        if (i == frameID)
                        {
                            break;
                        }
                    }
                    // Only frames never written under any slide reach this branch, so no frame is
                    // written twice by this pass.
                    if (j >= listIDFrames.Count)
                    {
                        // From here the leftover frame is written with the same layout as a frame
                        // under a slide. A change to the frame format has to be made in both
                        // places to keep them matching.
                        PFrame frame = (PFrame)this.ListObjects.ListFrames[i];
                        xml.WriteStartElement("frame");
                        xml.WriteAttributeString("name", frame.Name);
                        xml.WriteAttributeString("start_row", frame.StartRow.ToString());
                        xml.WriteAttributeString("start_col", frame.StartColumn.ToString());
                        xml.WriteAttributeString("width", frame.Width.ToString());
                        xml.WriteAttributeString("height", frame.Height.ToString());
                        // Frame elements keep type "2" in the catch-all slide, so a loader sees no
                        // difference from frames in real slides.
                        xml.WriteAttributeString("type", "2");
                        ///---The bacground---
                        if (frame.isApplyGrid)
                        {
                            xml.WriteAttributeString("grid_width", frame.GridWidth.ToString());
                            xml.WriteAttributeString("grid_height", frame.GridHeight.ToString());
                            xml.WriteAttributeString("grid_control_seq_1", frame.GridControlSequence1);
                            xml.WriteAttributeString("grid_control_seq_2", frame.GridControlSequence2);
                            xml.WriteAttributeString("grid_border_pattern", frame.GridBorderPattern);
                        }
                        ///--
                        xml.WriteAttributeString("peptide_length", frame.PeptideLength.ToString());
                        // Replica count and the analyzer-only attributes that follow match the
                        // in-slide frame exactly.
                        xml.WriteAttributeString("replicas", frame.NumReplicas.ToString());
                        if (fromAnalyzer != 0)
                        {
                            if (frame.pixel_unit == 0) //--> using mm
                            {
                                xml.WriteAttributeString("x_pos", frame.x_pos.ToString());
                                xml.WriteAttributeString("y_pos", frame.y_pos.ToString());
                            }
                            if (frame.pixel_unit == 1) //--> using picture's pixel
                            {
                                xml.WriteAttributeString("pic_pos_x", frame.x_pos.ToString());
                                xml.WriteAttributeString("pic_pos_y", frame.y_pos.ToString());
                            }
                            
                            if (frame.original_type != -1)
                            {
                                xml.WriteAttributeString("original_type", frame.original_type.ToString()); //0: seq, 1: perm, 2: Persistant, 3: Stochastic, -1: not applicable
                            }
                            if (frame.parent_sequence != "")
                            {
                                xml.WriteAttributeString("parent_sequence", frame.parent_sequence);
                            }
                        }

                        ///---Associate background control sequences---
                        string associateBackground = "";
                        // The same comma joining is used as in the in-slide frame. For example,
                        // IDs 4 and 5 give "4,5".
                        for (int index = 0; index < frame.ListAssociateBackgroundControls.Count; index++)
                        {
                            associateBackground += frame.ListAssociateBackgroundControls[index].ToString();
                            if (index < frame.ListAssociateBackgroundControls.Count - 1)
                            {
                                associateBackground += ",";
                            }
                        }                        
                        if (associateBackground != "")
                        {
                            xml.WriteAttributeString("associate_background", associateBackground);
                        }
                        ///---
                        for (int k = 0; k < frame.ListSequences.Count; k++)
                        {
                            Sequence seq = (Sequence)frame.ListSequences[k];
                            xml.WriteStartElement("sequence");
                            xml.WriteAttributeString("name", seq.Name);
                            // Offsets are relative to the frame's start here as well. For example,
                            // a sequence at column 8 in a frame starting at column 5 is saved with
                            // start_col 3.
                            xml.WriteAttributeString("start_row", (seq.StartRow - frame.StartRow).ToString());
                            xml.WriteAttributeString("start_col", (seq.StartColumn - frame.StartColumn).ToString());
                            xml.WriteAttributeString("width", seq.NumColumns.ToString());
                            xml.WriteAttributeString("height", seq.NumRows.ToString());
                            xml.WriteAttributeString("type", "1");

                            xml.WriteElementString("seq_text", seq.Text);
                            xml.WriteStartElement("overlapping");
                            xml.WriteAttributeString("shiftstep", seq.NumShift.ToString());
                            xml.WriteEndElement();

                            // Each plain sequence again repeats its frame's full spot list.
                            for (int l = 0; l < frame.ListSpots.Count; l++)
                            {
                                PsDataSpot spot = (PsDataSpot)frame.ListSpots[l];
                                xml.WriteStartElement("spot");
                                xml.WriteAttributeString("row", spot.row.ToString());
                                xml.WriteAttributeString("column", spot.column.ToString());
                                xml.WriteAttributeString("x_pos", spot.x_pos.ToString());
                                xml.WriteAttributeString("y_pos", spot.y_pos.ToString());
                                xml.WriteEndElement();
                            }
                            xml.WriteEndElement();
                        }
                        ///----------------
                        for (int k = 0; k < frame.ListPermutations.Count; k++)
                        {
                            // Permutations follow the same ordering and type rule as above:
                            // partial gives "2", full gives "3".
                            Permuation perm = (Permuation)frame.ListPermutations[k];
                            xml.WriteStartElement("sequence");
                            xml.WriteAttributeString("name", perm.Name);
                            xml.WriteAttributeString("start_row", (perm.StartRow - frame.StartRow).ToString());
                            xml.WriteAttributeString("start_col", (perm.StartColumn - frame.StartColumn).ToString());
                            xml.WriteAttributeString("width", perm.Width.ToString());
                            xml.WriteAttributeString("height", perm.Height.ToString());
                            xml.WriteAttributeString("order", perm.flexibleOrder.ToString());
                            xml.WriteAttributeString("empty_spot", perm.FillEmptySpot.ToString());

                            xml.WriteAttributeString("peptide_length", frame.PeptideLength.ToString());

                            string type = "";
                            if (perm.isPartialPermutation)
                            {
                                type = "2";
                            }
                            else
                            {
                                type = "3";
                            }
                            xml.WriteAttributeString("type", type);
                            if (perm.isPartialPermutation)
                            {
                                for (int index = 0; index < perm.Permutable.Count; index++)
                                {
                                    // The cast needs each Permutable entry to be a boxed bool. Any
                                    // other value throws here.
                                    bool valueBool = (bool)(perm.Permutable[index]);
                                    if (valueBool)
                                    {
                                        xml.WriteStartElement("permutable");
                                        xml.WriteAttributeString("permutated_pos", (index + 1).ToString());
                                        ///---Write the amino acid list
                                        xml.WriteAttributeString("amino_acids", perm.listPermutatedAminoAcids[index].ToString());
                                        
                                        xml.WriteEndElement();
                                    }
                                }
                            }
                            
                            // seq_text follows any permutable elements, the same order as in the
                            // in-slide writer.
                            xml.WriteElementString("seq_text", perm.Sequence);
                            
                            for (int l = 0; l < frame.ListSpots.Count; l++)
                            {
                                PsDataSpot spot = (PsDataSpot)frame.ListSpots[l];
                                xml.WriteStartElement("spot");
                                xml.WriteAttributeString("row", spot.row.ToString());
                                xml.WriteAttributeString("column", spot.column.ToString());
                                xml.WriteAttributeString("x_pos", spot.x_pos.ToString());
                                xml.WriteAttributeString("y_pos", spot.y_pos.ToString());
                                xml.WriteEndElement();
                            }
                            xml.WriteEndElement();
                        }
                        ///---"Import Sequences" Type = 4, "Stochastic Sequences" Type = 5---
                        for (int k = 0; k < frame.ListImportSequences.Count; k++)
                        {
                            // Imported sequences in leftover frames use type "4" and no nested
                            // spots, as above.
                            ImportSequence impseq = (ImportSequence)frame.ListImportSequences[k];
                            xml.WriteStartElement("persistent_sequence");
                            xml.WriteAttributeString("name", impseq.Name);
                            xml.WriteAttributeString("start_row", (impseq.StartRow - frame.StartRow).ToString());
                            xml.WriteAttributeString("start_col", (impseq.StartColumn - frame.StartColumn).ToString());
                            xml.WriteAttributeString("width", impseq.Width.ToString());
                            xml.WriteAttributeString("startspot_row", impseq.StartSpot.Row.ToString());
                            xml.WriteAttributeString("startspot_col", impseq.StartSpot.Column.ToString());
                            xml.WriteAttributeString("endspot_row", impseq.EndSpot.Row.ToString());
                            xml.WriteAttributeString("endspot_col", impseq.EndSpot.Column.ToString());
                            xml.WriteAttributeString("type", "4");
                            xml.WriteElementString("seq_text", impseq.Sequence);
                            xml.WriteEndElement();
                        }
                        for (int k = 0; k < frame.ListStochastics.Count; k++)
                        {
                            // Stochastic sequences in leftover frames use type "5" with the same
                            // attributes.
                            StochasticSequence sto = (StochasticSequence)frame.ListStochastics[k];
                            xml.WriteStartElement("persistent_sequence");
                            xml.WriteAttributeString("name", sto.Name);
                            xml.WriteAttributeString("start_row", (sto.StartRow - frame.StartRow).ToString());
                            xml.WriteAttributeString("start_col", (sto.StartColumn - frame.StartColumn).ToString());
                            xml.WriteAttributeString("width", sto.Width.ToString());
                            xml.WriteAttributeString("startspot_row", sto.StartSpot.Row.ToString());
                            xml.WriteAttributeString("startspot_col", sto.StartSpot.Column.ToString());
                            xml.WriteAttributeString("endspot_row", sto.EndSpot.Row.ToString());
                            xml.WriteAttributeString("endspot_col", sto.EndSpot.Column.ToString());
                            xml.WriteAttributeString("type", "5");
                            xml.WriteElementString("seq_text", sto.Sequence);
                            xml.WriteEndElement();
                        }
                        // The shared spot list is written once per frame when it has any
                        // persistent sequence.
                        if (frame.ListImportSequences.Count > 0 || frame.ListStochastics.Count > 0)
                        {
                            for (int l = 0; l < frame.ListSpots.Count; l++)
                            {
                                PsDataSpot spot = (PsDataSpot)frame.ListSpots[l];
                                xml.WriteStartElement("spot");
                                xml.WriteAttributeString("row", spot.row.ToString());
                                xml.WriteAttributeString("column", spot.column.ToString());
                                xml.WriteAttributeString("x_pos", spot.x_pos.ToString());
                                xml.WriteAttributeString("y_pos", spot.y_pos.ToString());
                                xml.WriteEndElement();
                            }
                        }
                        // This closes the leftover frame before the next index is checked.
                        xml.WriteEndElement();
                    }
                }
                // This check repeats the outer condition for control sequences only, so that the
                // control sequence pass can be skipped when just frames were left over.
                if (ListObjects.ListSequences.Count > listIDCSEqs.Count)
                {
                    // Each control sequence index is checked against the recorded list with a
                    // linear search, in the same way as the frames above.
                    for (int i = 0; i < this.ListObjects.ListSequences.Count; i++)
                    {
                        //---Check if it's in listIDCSeqs or not, if not, save it---
                        int j = 0;
                        for (j = 0; j < listIDCSEqs.Count; j++)
                        {
                            int csID = (int)listIDCSEqs[j];
                            if (i == csID)
                            {
                                break;
                            }
                        }
                        // Reached only for control sequences never written under a slide.
                        if (j >= listIDCSEqs.Count)
                        {
                            // Leftover control sequences get the same "-1" wrapper frame as those
                            // inside a slide.
                            xml.WriteStartElement("frame");
                            xml.WriteAttributeString("name", "-1");
                            // The cast comes after the wrapper has been started, so a
                            // non-ControlSequence entry throws with the wrapper left open.
                            ControlSequence cseq = (ControlSequence)this.ListObjects.ListSequences[i];
                            ///--- For custom design with Analyzer
                            if (fromAnalyzer != 0)
                            {
                                if (cseq.pixel_unit == 0) //--> using mm
                                {
                                    xml.WriteAttributeString("x_pos", cseq.x_pos.ToString());
                                    xml.WriteAttributeString("y_pos", cseq.y_pos.ToString());
                                }
                                if (cseq.pixel_unit == 1) //--> using picture's pixel
                                {
                                    xml.WriteAttributeString("pic_pos_x", cseq.x_pos.ToString());
                                    xml.WriteAttributeString("pic_pos_y", cseq.y_pos.ToString());
                                }
                            }

                            // The element carries the same attributes, in the same order, as the
                            // in-slide version above.
                            xml.WriteStartElement("control_sequence");
                            xml.WriteAttributeString("name", cseq.Name);
                            xml.WriteAttributeString("start_row", cseq.StartRow.ToString());
                            xml.WriteAttributeString("start_col", cseq.StartColumn.ToString());
                            xml.WriteAttributeString("width", cseq.Width.ToString());
                            xml.WriteAttributeString("height", cseq.Height.ToString());
                            xml.WriteAttributeString("type", cseq.Type.ToString());
                            xml.WriteAttributeString("control_type", cseq.ControlType.ToString());
                            xml.WriteAttributeString("id", cseq.ID.ToString());
                            // Control type 1 again writes neither the border pattern nor the six
                            // sequence texts.
                            if (cseq.ControlType != 1)
                            {
                                xml.WriteAttributeString("border_pattern", cseq.BorderPattern);
                                xml.WriteAttributeString("sequence_1", cseq.Sequence1);
                                xml.WriteAttributeString("sequence_2", cseq.Sequence2);
                                xml.WriteAttributeString("sequence_3", cseq.Sequence3);
                                xml.WriteAttributeString("sequence_4", cseq.Sequence4);
                                xml.WriteAttributeString("sequence_5", cseq.Sequence5);
                                xml.WriteAttributeString("sequence_6", cseq.Sequence6);
                            }

                            // The control sequence's own spots are nested inside control_sequence,
                            // as above.
                            for (int l = 0; l < cseq.ListSpots.Count; l++)
                            {
                                PsDataSpot spot = (PsDataSpot)cseq.ListSpots[l];
                                xml.WriteStartElement("spot");
                                xml.WriteAttributeString("row", spot.row.ToString());
                                xml.WriteAttributeString("column", spot.column.ToString());
                                xml.WriteAttributeString("x_pos", spot.x_pos.ToString());
                                xml.WriteAttributeString("y_pos", spot.y_pos.ToString());
                                xml.WriteEndElement();
                            }

                            xml.WriteEndElement();
                            // Together with the call above, this closes control_sequence and then
                            // the wrapper frame.
                            xml.WriteEndElement();
                        }
                    }
                }
                // This closes the catch-all slide. The root end tag follows it.
                xml.WriteEndElement();
            }
            ///--
            xml.WriteEndElement();
            // Flush writes out everything buffered, and Close then releases the file.
            xml.Flush();
            xml.Close();
            // isSaved is set only after Close returns, so a failure anywhere above leaves it
            // unchanged.
            this.isSaved = true;
        }
        
        /// <summary>
        /// Writes one text file per grid sheet into a folder the user picks, with progress shown on
        /// the parent form's status bar.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The export is skipped when there are no frames, even if control sequences exist.
            // ExportToPrinter below checks both lists instead.
            if (this.ListObjects.ListFrames.Count == 0)
            {
                return;
            }
            ((DesignerForm)parent).UpdateStatusLabel("Exporting...");
            string default_dir = Application.StartupPath + "\\export\\";
            string filename, mydir;

            // Nothing is written unless the folder dialog returns OK.
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                // The progress range runs from 0 to Count minus 1. That matches the Count minus 1
                // steps the loop performs, because sheet 0 is skipped.
                mydir = folder.SelectedPath;
                ((DesignerForm)parent).SetStartedValueStatusProgressBar(0, this.MySheets.Count - 1, 1);
                // One Export instance is reused for every layer file.
                Export ex = new Export();
                // Sheet 0 is not exported, and the layer numbers run in reverse of the sheet
                // order. For example, with 4 sheets, sheet 1 becomes layer3.txt, sheet 2 becomes
                // layer2.txt and sheet 3 becomes layer1.txt.
                for (int i = 1; i < this.MySheets.Count; i++)
                {
                    // Each sheet must be a ucGridView, and its cell values are read as a
                    // two-dimensional char array.
                    char[,] ArrayValue = ((ucGridView)this.MySheets[i]).GetTableValue();
                    // The file is placed directly in the chosen folder. An existing file with the
                    // same layer name is handled by ExportToFile.
                    filename = mydir + "\\layer" + (this.MySheets.Count - i).ToString() + ".txt";
                    // Every layer is exported with the same ArrayHeight and ArrayWidth, whatever
                    // size the sheet's table has.
                    ex.ExportToFile(ArrayValue, this.ArrayHeight, this.ArrayWidth, filename);
                    ((DesignerForm)parent).PerformStep();
                }
                ((DesignerForm)parent).EnableStatusProgressBar(false);
                ((DesignerForm)parent).UpdateStatusLabel("Ready");
                // The completion message appears only after every sheet has been written.
                MessageBox.Show("Operation complete!", "Exporting to Peptide printer");
            }
        }

        /// <summary>
        /// Hands the sheets and the array size to the printer export dialog. The success message is
        /// shown only when the dialog reports a successful export. The status label is reset to
        /// "Ready" whatever the dialog's outcome.
        /// </summary>
        public void ExportToPrinter()
        {
            // Unlike the menu export, this export still runs when the design has only control
            // sequences.
            if (this.ListObjects.ListFrames.Count == 0 && this.ListObjects.ListSequences.Count == 0)
            {
                return;
            }
            ((DesignerForm)(object)parent).UpdateStatusLabel("Exporting...");
            string default_dir = Application.StartupPath + "\\export\\";

            // The dialog receives the sheets and the array size through properties, and it does
            // the exporting itself.
            frmExportToPrinter frmexptoprinter = new frmExportToPrinter();
            frmexptoprinter.MySheets = this.MySheets;
            frmexptoprinter.ArrayWidth = this.ArrayWidth;
            frmexptoprinter.ArrayHeight = this.ArrayHeight;
            // ShowDialog is modal, so ExportSuccess is read only after the dialog has closed.
            frmexptoprinter.ShowDialog();
            ((DesignerForm)(object)parent).UpdateStatusLabel("Ready");
            if (frmexptoprinter.ExportSuccess)
            {
                MessageBox.Show("Operation complete!", "Exporting to Peptide printer");
            }
        }

        /// <summary>
        /// About toolstrip
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The about box is shown modally and blocks the form until it is closed.
            frmAbout f = new frmAbout();
            f.ShowDialog();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
