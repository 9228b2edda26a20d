// Stand-in for Microsoft Word's object model (Microsoft.Office.Interop.Word): not Word itself.
// Documents.Open: reads a .docx through DocumentFormat.OpenXml into the in-memory store
// (paragraphs, runs and their formats, tables, sections' page size, margins and orientation).
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    internal static class DocxReader
    {
        public static Store Read(string path)
        {
            Store store = new Store();
            store.G.Clear();
            using (WordprocessingDocument docx = WordprocessingDocument.Open(path, false))
            {
                MainDocumentPart main = docx.MainDocumentPart;
                CharFmt baseFont = new CharFmt();
                ParaFmt basePara = new ParaFmt();
                W.Styles styles = main.StyleDefinitionsPart != null ? main.StyleDefinitionsPart.Styles : null;
                if (styles != null)
                {
                    W.DocDefaults dd = styles.DocDefaults;
                    if (dd != null && dd.RunPropertiesDefault != null) ApplyRun(baseFont, dd.RunPropertiesDefault.RunPropertiesBaseStyle);
                    if (dd != null && dd.ParagraphPropertiesDefault != null) ApplyPara(basePara, dd.ParagraphPropertiesDefault.ParagraphPropertiesBaseStyle);
                    // Only the document defaults and the default paragraph style are applied; a
                    // paragraph's own pStyle and run character styles are never read, unlike Word,
                    // which applies the whole style chain.
                    W.Style normal = styles.Elements<W.Style>().FirstOrDefault(s => s.Default != null && s.Default.Value && s.Type != null && s.Type.Value == W.StyleValues.Paragraph);
                    if (normal != null) { ApplyRun(baseFont, normal.StyleRunProperties); ApplyPara(basePara, normal.StyleParagraphProperties); }
                }
                foreach (OpenXmlElement e in main.Document.Body.ChildElements)
                {
                    // Body elements other than paragraphs, tables and section properties (content
                    // controls, for instance) are skipped with their text, whereas Word shows that
                    // content.
                    if (e is W.Paragraph) ReadParagraph(store, main, (W.Paragraph)e, baseFont, basePara, null, 0, 0, Mark.Para);
                    else if (e is W.Table) ReadTable(store, main, (W.Table)e, baseFont, basePara);
                    else if (e is W.SectionProperties) store.Last = ReadSection(main, (W.SectionProperties)e);
                }
            }
            if (store.G.Count == 0 || store.G[store.G.Count - 1].M != Mark.Para || store.G[store.G.Count - 1].T != null)
                store.G.Add(new Glyph { C = '\r', M = Mark.Para, P = new ParaFmt() });
            return store;
        }

        private static float Twips(string v) { double d; return double.TryParse(v, out d) ? (float)(d / 20.0) : 0f; }

        private static void ApplyRun(CharFmt f, OpenXmlElement rPr)
        {
            if (rPr == null) return;
            W.RunFonts fonts = rPr.GetFirstChild<W.RunFonts>();
            if (fonts != null && (fonts.Ascii != null || fonts.HighAnsi != null)) f.Name = fonts.Ascii != null ? fonts.Ascii.Value : fonts.HighAnsi.Value;
            W.FontSize size = rPr.GetFirstChild<W.FontSize>();
            if (size != null && size.Val != null) f.Size = float.Parse(size.Val.Value) / 2f;
            W.Bold b = rPr.GetFirstChild<W.Bold>();
            if (b != null) f.Bold = b.Val == null || b.Val.Value ? -1 : 0;
            W.Italic i = rPr.GetFirstChild<W.Italic>();
            if (i != null) f.Italic = i.Val == null || i.Val.Value ? -1 : 0;
            W.Underline u = rPr.GetFirstChild<W.Underline>();
            // Every underline style other than none becomes single here, whereas Word keeps
            // double, dotted, wavy and the rest.
            if (u != null) f.Underline = u.Val != null && u.Val.Value == W.UnderlineValues.None ? WdUnderline.wdUnderlineNone : WdUnderline.wdUnderlineSingle;
            W.Color c = rPr.GetFirstChild<W.Color>();
            if (c != null && c.Val != null && c.Val.Value != "auto")
            {
                int rgb = Convert.ToInt32(c.Val.Value, 16);
                f.Color = (WdColor)(((rgb & 0xFF) << 16) | (rgb & 0xFF00) | ((rgb >> 16) & 0xFF));
            }
            W.Highlight h = rPr.GetFirstChild<W.Highlight>();
            // Highlight colours other than yellow and none all become turquoise, unlike Word,
            // which keeps the real highlight colour.
            if (h != null && h.Val != null) f.Highlight = h.Val.Value == W.HighlightColorValues.Yellow ? WdColorIndex.wdYellow : h.Val.Value == W.HighlightColorValues.None ? WdColorIndex.wdNoHighlight : WdColorIndex.wdTurquoise;
        }

        private static void ApplyPara(ParaFmt p, OpenXmlElement pPr)
        {
            if (pPr == null) return;
            W.Justification jc = pPr.GetFirstChild<W.Justification>();
            if (jc != null && jc.Val != null)
            {
                W.JustificationValues v = jc.Val.Value;
                p.Alignment = v == W.JustificationValues.Center ? WdParagraphAlignment.wdAlignParagraphCenter
                    : v == W.JustificationValues.Right || v == W.JustificationValues.End ? WdParagraphAlignment.wdAlignParagraphRight
                    : v == W.JustificationValues.Both || v == W.JustificationValues.Distribute ? WdParagraphAlignment.wdAlignParagraphJustify
                    : WdParagraphAlignment.wdAlignParagraphLeft;
            }
            W.Indentation ind = pPr.GetFirstChild<W.Indentation>();
            if (ind != null)
            {
                if (ind.Left != null) p.LeftIndent = Twips(ind.Left.Value);
                if (ind.Start != null) p.LeftIndent = Twips(ind.Start.Value);
                if (ind.Right != null) p.RightIndent = Twips(ind.Right.Value);
                if (ind.End != null) p.RightIndent = Twips(ind.End.Value);
                if (ind.FirstLine != null) p.FirstLineIndent = Twips(ind.FirstLine.Value);
                if (ind.Hanging != null) p.FirstLineIndent = -Twips(ind.Hanging.Value);
            }
            W.SpacingBetweenLines sp = pPr.GetFirstChild<W.SpacingBetweenLines>();
            if (sp != null)
            {
                if (sp.Before != null) p.SpaceBefore = Twips(sp.Before.Value);
                if (sp.After != null) p.SpaceAfter = Twips(sp.After.Value);
                if (sp.Line != null)
                {
                    float line = float.Parse(sp.Line.Value);
                    if (sp.LineRule == null || sp.LineRule.Value == W.LineSpacingRuleValues.Auto)
                    {
                        p.LineSpacing = line / 240f * 12f;
                        p.LineSpacingRule = Math.Abs(line - 240f) < 1f ? WdLineSpacing.wdLineSpaceSingle : Math.Abs(line - 360f) < 1f ? WdLineSpacing.wdLineSpace1pt5 : Math.Abs(line - 480f) < 1f ? WdLineSpacing.wdLineSpaceDouble : WdLineSpacing.wdLineSpaceMultiple;
                    }
                    else
                    {
                        p.LineSpacing = line / 20f;
                        p.LineSpacingRule = sp.LineRule.Value == W.LineSpacingRuleValues.Exact ? WdLineSpacing.wdLineSpaceExactly : WdLineSpacing.wdLineSpaceAtLeast;
                    }
                }
            }
        }

        private static SectionData ReadSection(MainDocumentPart main, W.SectionProperties sp)
        {
            SectionData s = new SectionData();
            W.PageSize size = sp.GetFirstChild<W.PageSize>();
            if (size != null)
            {
                if (size.Width != null) s.PageWidth = size.Width.Value / 20f;
                if (size.Height != null) s.PageHeight = size.Height.Value / 20f;
            }
            W.PageMargin m = sp.GetFirstChild<W.PageMargin>();
            if (m != null)
            {
                if (m.Top != null) s.TopMargin = Math.Abs(m.Top.Value) / 20f;
                if (m.Bottom != null) s.BottomMargin = Math.Abs(m.Bottom.Value) / 20f;
                if (m.Left != null) s.LeftMargin = m.Left.Value / 20f;
                if (m.Right != null) s.RightMargin = m.Right.Value / 20f;
            }
            foreach (W.HeaderReference h in sp.Elements<W.HeaderReference>())
            {
                try
                {
                    HeaderPart part = (HeaderPart)main.GetPartById(h.Id.Value);
                    string xml = part.Header.OuterXml;
                    if (xml.Contains("PAGE")) s.PageNumbers++;
                }
                catch { }
            }
            return s;
        }

        private static void ReadParagraph(Store store, MainDocumentPart main, W.Paragraph p, CharFmt baseFont, ParaFmt basePara, TableData t, int row, int col, Mark mark)
        {
            W.ParagraphProperties pPr = p.ParagraphProperties;
            ParaFmt pf = basePara.Clone();
            ApplyPara(pf, pPr);
            CharFmt markFont = baseFont.Clone();
            if (pPr != null) ApplyRun(markFont, pPr.ParagraphMarkRunProperties);
            foreach (W.Run run in p.Descendants<W.Run>())
            {
                CharFmt f = baseFont.Clone();
                ApplyRun(f, run.RunProperties);
                foreach (OpenXmlElement e in run.ChildElements)
                {
                    string text = null;
                    if (e is W.Text) text = e.InnerText;
                    else if (e is W.TabChar) text = "\t";
                    else if (e is W.Break) text = ((W.Break)e).Type != null && ((W.Break)e).Type.Value == W.BreakValues.Page ? "\f" : "\v";
                    else if (e is W.CarriageReturn) text = "\v";
                    // Run children other than text, tabs and breaks (pictures, symbols, field
                    // characters) add no character here, whereas Word keeps them in the document.
                    if (text == null) continue;
                    foreach (char c in text) store.G.Add(new Glyph { C = c, F = f.Clone(), T = t, Row = row, Col = col });
                }
            }
            Glyph end = new Glyph { C = '\r', M = mark, F = markFont, P = pf, T = t, Row = row, Col = col };
            if (pPr != null && pPr.SectionProperties != null) end.S = ReadSection(main, pPr.SectionProperties);
            store.G.Add(end);
        }

        private static void ReadTable(Store store, MainDocumentPart main, W.Table table, CharFmt baseFont, ParaFmt basePara)
        {
            TableData t = new TableData();
            W.TableProperties tp = table.GetFirstChild<W.TableProperties>();
            if (tp != null)
            {
                W.TableJustification jc = tp.GetFirstChild<W.TableJustification>();
                if (jc != null && jc.Val != null) t.RowAlignment = jc.Val.Value == W.TableRowAlignmentValues.Center ? WdRowAlignment.wdAlignRowCenter : jc.Val.Value == W.TableRowAlignmentValues.Right ? WdRowAlignment.wdAlignRowRight : WdRowAlignment.wdAlignRowLeft;
                W.TableIndentation ti = tp.GetFirstChild<W.TableIndentation>();
                if (ti != null && ti.Width != null) t.RowsLeftIndent = ti.Width.Value / 20f;
                W.TableWidth tw = tp.GetFirstChild<W.TableWidth>();
                if (tw != null && tw.Type != null && tw.Type.Value == W.TableWidthUnitValues.Dxa && tw.Width != null) { t.PreferredWidth = Twips(tw.Width.Value); t.PreferredWidthType = WdPreferredWidthType.wdPreferredWidthPoints; }
                W.TableBorders b = tp.GetFirstChild<W.TableBorders>();
                if (b != null && b.ChildElements.Any(x => x.GetAttributes().Any(a => a.LocalName == "val" && a.Value != "none" && a.Value != "nil"))) t.Borders = 1;
            }
            List<float> grid = new List<float>();
            W.TableGrid tg = table.GetFirstChild<W.TableGrid>();
            if (tg != null) foreach (W.GridColumn gc in tg.Elements<W.GridColumn>()) grid.Add(gc.Width != null ? Twips(gc.Width.Value) : 0f);
            int r = 0;
            foreach (W.TableRow tr in table.Elements<W.TableRow>())
            {
                r++;
                int c = 0;
                foreach (W.TableCell tc in tr.Elements<W.TableCell>())
                {
                    c++;
                    W.TableCellWidth w = tc.TableCellProperties != null ? tc.TableCellProperties.TableCellWidth : null;
                    if (w != null && w.Width != null && (w.Type == null || w.Type.Value == W.TableWidthUnitValues.Dxa)) t.Cell(r, c).Width = Twips(w.Width.Value);
                    else if (c <= grid.Count && grid[c - 1] > 0) t.Cell(r, c).Width = grid[c - 1];
                    // Descendants gathers nested tables' paragraphs into the outer cell as plain
                    // paragraphs, unlike Word, which keeps nested tables as tables.
                    List<W.Paragraph> paras = tc.Descendants<W.Paragraph>().ToList();
                    if (paras.Count == 0) paras.Add(new W.Paragraph());
                    for (int i = 0; i < paras.Count; i++)
                        ReadParagraph(store, main, paras[i], baseFont, basePara, t, r, c, i == paras.Count - 1 ? Mark.Cell : Mark.Para);
                }
                store.G.Add(new Glyph { C = '\r', M = Mark.Row, F = baseFont.Clone(), P = new ParaFmt(), T = t, Row = r, Col = c + 1 });
            }
        }
    }
}
