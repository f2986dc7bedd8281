/*
 * Spaces out UI text by shifting each character's quad right by _textSpacing times its character
 * index, so the first character stays put. It reads the six-vertex triangle stream for each
 * character and writes back to the four stored vertices of that quad.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{
    public float _textSpacing = 1f;
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }
        //获得VertexHelper 中所有的顶点信息
        List<UIVertex> vertexes = new List<UIVertex>();
        vh.GetUIVertexStream(vertexes);

        // 获取字符的数量
        int count = vh.currentIndexCount;
        UIVertex vertex;
        for (int i=6;i<count;++i)//从第二个字符开始计算
        {
            vertex = vertexes[i];
            vertex.position += new Vector3(_textSpacing * (i/6), 0, 0);
            vertexes[i] = vertex;
            if (i % 6 <= 2)
            {
                // Stream slots 0–2 are quad vertices 0–2, and slot 4 is vertex 3; e.g. i = 10 is
                // character 1 and writes vertex 1*4+3 = 7.
                vh.SetUIVertex(vertex, i / 6 * 4 + i % 6);
            }
            if (i % 6 == 4)
            {
                vh.SetUIVertex(vertex, i / 6 * 4 + i % 6 - 1);
            }
        }
    }
}
