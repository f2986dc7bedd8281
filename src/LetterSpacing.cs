/*
 * UI mesh effect that adds extra horizontal space between the characters of a Text.
 * ModifyMesh(Mesh) reads the triangle vertex stream and shifts each glyph's six vertices right by
 * a multiple of the spacing. It offsets each line according to the Text's horizontal alignment and
 * writes the stream back into the mesh. The VertexHelper overload does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/Letter Spacing", 14)]
public class LetterSpacing : BaseMeshEffect
{
    [SerializeField]
    private float m_spacing = 0;

    protected LetterSpacing() { }

    public float spacing
    {
        get { return m_spacing; }
        set
        {
            // Equal values return early; otherwise the vertices are marked dirty so the mesh is
            // rebuilt with the new spacing.
            if (m_spacing == value)
                return;

            m_spacing = value;

            if (graphic != null)
                graphic.SetVerticesDirty();
        }
    }

    public override void ModifyMesh(Mesh mesh)
    {
        List<UIVertex> verts = new List<UIVertex>();
        using (VertexHelper vertexHelper = new VertexHelper(mesh))
        {
            vertexHelper.GetUIVertexStream(verts);
        }
        // The vertex stream is read before the active check, and an inactive effect leaves the
        // mesh unchanged.
        if (!IsActive())
            return;

        Text m_Text = GetComponent<Text>();
        if (m_Text == null)
        {
            Debug.LogWarning("LetterSpacing: Missing Text component");
            return;
        }

        string[] lines = m_Text.text.Split('\n');
        Vector3 pos;
        // spacing is measured in hundredths of the font size: spacing 10 at fontSize 30 adds 3
        // units per character.
        float letterOffset = (spacing*m_Text.fontSize)/100;
        float alignmentFactor = 0;
        int glyphIdx = 0;

        switch (m_Text.alignment)
        {
            case TextAnchor.LowerLeft:
            case TextAnchor.MiddleLeft:
            case TextAnchor.UpperLeft:
                alignmentFactor = 0f;
                break;

            case TextAnchor.LowerCenter:
            case TextAnchor.MiddleCenter:
            case TextAnchor.UpperCenter:
                alignmentFactor = 0.5f;
                break;

            case TextAnchor.LowerRight:
            case TextAnchor.MiddleRight:
            case TextAnchor.UpperRight:
                alignmentFactor = 1f;
                break;
        }

        for (int lineIdx = 0; lineIdx < lines.Length; lineIdx++)
        {
            string line = lines[lineIdx];
            // Centered lines shift back by half the added width and right-aligned lines by all of
            // it. Example: a line "abc" with letterOffset 3, centered, gives lineOffset = 2*3*0.5
            // = 3, so the glyphs move by -3, 0 and +3.
            float lineOffset = ((line.Length - 1) * letterOffset) * alignmentFactor;
            for (int charIdx = 0; charIdx < line.Length; charIdx++)
            {
                // Each glyph takes six vertices, two triangles, in the stream.
                int index = glyphIdx * 6;
                int i1 = (glyphIdx * 6) + 1;
                int i2 = (glyphIdx * 6) + 2;
                int i3 = (glyphIdx * 6) + 3;
                int i4 = (glyphIdx * 6) + 4;
                int i5 = (glyphIdx * 6) + 5;

                // The line stops as soon as the stream runs short, for example with truncated
                // text, and so does every later line. Vertices already moved are still written
                // back to the mesh.
                if (i3 > verts.Count - 1)
                    break;

                UIVertex v1 = verts[index];
                UIVertex v2 = verts[i1];
                UIVertex v3 = verts[i2];
                UIVertex v4 = verts[i3];
                UIVertex v5 = verts[i4];
                UIVertex v6 = verts[i5];

                pos = Vector3.right * (letterOffset*charIdx - lineOffset);
                v1.position += pos;
                v2.position += pos;
                v3.position += pos;
                v4.position += pos;
                v5.position += pos;
                v6.position += pos;

                verts[index] = v1;
                verts[i1] = v2;
                verts[i2] = v3;
                verts[i3] = v4;
                verts[i4] = v5;
                verts[i5] = v6;

                glyphIdx++;
            }
            // Skips one glyph slot for the newline character that Split removed from the line.
            glyphIdx++;
        }

        using (VertexHelper vertexHelper = new VertexHelper())
        {
            vertexHelper.AddUIVertexTriangleStream(verts);
            vertexHelper.FillMesh(mesh);
        }
    }

    public override void ModifyMesh(VertexHelper vh)
    {
    }
}
