/*
 * Static helpers that shape LineRenderers into arcs, pie-style sectors, dashed segments and
 * spirals. The arc methods compute points on a unit circle, keep only the fraction of the vertex
 * budget that the requested angle covers, and apply radius and direction through the transform's
 * local scale. Widths are given in pixels and converted with dogGameScript.pixelsPerUnit. The
 * dashed-line methods instead place two points and stretch the material texture to the segment
 * length.
 */
using UnityEngine;

public class dogLineEffects : MonoBehaviour 
{
    /// <summary>
    /// Makes a radius 1 circle.  Can be set to arrays so multiple circles can be generated with different radii.
    /// </summary>
    /// <param name="lineRend">Line Rend.</param>
    /// <param name="verts">Verts.</param>
    /// <param name="endTheta">End theta.</param>
    /// <param name="lineWidth">Line width.</param>
    /// <param name="radius">Radius.</param>
    public static void MakeCircle(LineRenderer lineRend, int verts, float endTheta, float lineWidth, float radius)
    {                                                                     
        float x, y;
        float theta = 0;
        // The step is fixed from the full vertex count before that count is cut down, so points
        // keep whole-circle spacing: 60 verts and endTheta 90 give 6 degrees per step and 16
        // points from 0 to 90 degrees.
        float incAmt = Mathf.PI * 2 / verts;

        verts = (int)(verts * (Mathf.Abs(endTheta) / 360f));

        Vector3[] posList = new Vector3[verts + 1];
        lineRend.SetVertexCount(verts + 1);

        for (int v = 0;v <= verts; v ++)
        {          
            x = Mathf.Cos(theta);
            y = Mathf.Sin(theta);
            lineRend.SetPosition(v, new Vector3 (x, y, 0));
            posList[v] = new Vector3 (x, y, 0);
            theta += incAmt;
        }

        lineWidth /= dogGameScript.pixelsPerUnit;
        lineRend.SetWidth(lineWidth, lineWidth);

        // A negative angle mirrors the unit arc across the x axis, so it runs clockwise at the
        // same radius.
        if (endTheta >= 0)
        {
            lineRend.transform.localScale = Vector3.one * radius;
        }
        else
        {
            lineRend.transform.localScale = new Vector3(1, -1, 1) * radius;
        }
    }

    public static void MakePieClock(LineRenderer lineRend, int verts, float endTheta, float lineWidth, float radius)
    {                                                                      
        float x, y;
        float theta = 0;
        float incAmt = Mathf.PI * 2 / verts;

        verts = (int)(verts * (Mathf.Abs(endTheta) / 360f));

        Vector3[] posList = new Vector3[verts + 2];
        // The positions are the centre, then verts + 1 arc points, then the centre again: 60 verts
        // and endTheta 180 leave 30, giving 33 positions from index 0 to 32.
        lineRend.SetVertexCount(verts + 3);

        lineRend.SetPosition(0, Vector3.zero);

        for (int v = 1;v <= verts + 1; v ++)
        {          
            x = Mathf.Cos(theta);
            y = Mathf.Sin(theta);

            // to cover leftover piece of the circle beyond the transparency (need to set it to where it would be if transparent
            if (v == 1)
            {
                lineRend.SetPosition(v, new Vector3 (0.97f, 0, 0));
            }
            else
            {
                lineRend.SetPosition(v, new Vector3 (x, y, 0));
            }

            posList[v] = new Vector3 (x, y, 0);
            theta += incAmt;
        }

        lineRend.SetPosition(verts + 2, Vector3.zero);

        lineWidth /= dogGameScript.pixelsPerUnit;
        lineRend.SetWidth(lineWidth, lineWidth);

        if (endTheta >= 0)
        {
            lineRend.transform.localScale = Vector3.one * radius;
        }
        else
        {
            lineRend.transform.localScale = new Vector3(1, -1, 1) * radius;
        }
    }

    public static void ManageDashedLine(LineRenderer lineRend, Renderer rend, Vector3 posA, Vector3 posB, float lineWidth)
    {
        lineRend.SetPosition(0, posA);
        lineRend.SetPosition(1, posB);
        lineRend.SetWidth(lineWidth, lineWidth);

        Vector3 directionToLoc = posA - posB;
        // The texture repeats once per seven line widths of length, and the offset shifts it back
        // by half the repeats: length 14 at width 0.5 gives scale 4 and offset -2.
        rend.material.mainTextureScale = Vector2.right * (directionToLoc.magnitude / (lineWidth * 7));
        rend.material.mainTextureOffset = -Vector2.right * ((directionToLoc.magnitude / (lineWidth * 7))* 0.5f);
    }

    public static void ManageDashedLine(LineRenderer[] lineRend, Renderer[] rend, Vector3 posA, Vector3 posB, float lineWidth)
    {
        for (int i = 0;i < lineRend.Length;i ++)
        {
            lineRend[i].SetPosition(0, posA);
            lineRend[i].SetPosition(1, posB);
            lineRend[i].SetWidth(lineWidth, lineWidth);

            Vector3 directionToLoc = posA - posB;

            // With n renderers, each one gets 1/n of the repeats plus an extra half-unit offset
            // per index.
            rend[i].material.mainTextureScale = Vector2.right * (directionToLoc.magnitude / (lineWidth * 7 * lineRend.Length));
            rend[i].material.mainTextureOffset = -Vector2.right * ((directionToLoc.magnitude / (lineWidth * 7 * lineRend.Length)) * 0.5f + i * 0.5f);
        }
    }

    public static void MakeSpiral(LineRenderer lineRend, int verts, float currentTheta, float numOfRevolutions, float lineWidth, float startRadius, float endRadius)
    {                                                                    
        float x, y;
        float theta = 0;
        float maxCircles = Mathf.PI * 2 * numOfRevolutions;
        // Points are spaced over all revolutions and then cut to the fraction that currentTheta
        // covers. For example, 100 verts, 2 revolutions and currentTheta 360 keep 50 points, one
        // full turn, with no closing point.
        float incAmt = Mathf.PI * 2 * numOfRevolutions / verts;

        verts = (int)(verts * (Mathf.Abs(currentTheta)/ (360f * numOfRevolutions)));

        lineRend.SetVertexCount(verts);

        for (int v = 0;v < verts; v ++)
        {          
            x = Mathf.Cos(theta);
            y = Mathf.Sin(theta);

            float percentThru = theta / maxCircles;
            Vector3 posDir = new Vector3(x, y, 0);

            // In the unit shape the radius runs from 1 to endRadius / startRadius; the startRadius
            // scale below turns that into startRadius to endRadius.
            lineRend.SetPosition(v, posDir * Mathf.Lerp(1, endRadius / startRadius, percentThru));

            theta += incAmt;
        }

        lineWidth /= dogGameScript.pixelsPerUnit;                           
        lineRend.SetWidth(lineWidth, lineWidth);

        // The mirroring is the reverse of MakeCircle's: here a non-negative angle flips y.
        if (currentTheta >= 0)
        {               
            lineRend.transform.localScale = new Vector3(1, -1, 1) * startRadius;
        }
        else
        {
            lineRend.transform.localScale = Vector3.one * startRadius;
        }
    }
}
