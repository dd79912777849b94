/*
 * Loads town rows from XML, turning text-encoded positions and rotations into Unity Vector3 and
 * Quaternion arrays. TownTable exposes its inherited DataList as the "Towns" array of "Town"
 * elements. In each TownTableData, the PlacePos and PlaceRot string arrays are the serialized
 * form, while the XmlIgnore'd placePos and placeRot arrays hold the parsed values. Both directions
 * use the invariant culture, so the decimal separator does not depend on the machine's locale.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

using UnityEngine;

[XmlRoot("TownTable")]
public class TownTable : Table<TownTableData>
{
    [XmlArray("Towns")]
    [XmlArrayItem("Town")]
    public TownTableData[] TownList
    {
        get { return DataList; }
        set { DataList = value; }
    }
}

public class TownTableData : BaseProperty
{
    [XmlAttribute("BGSceneName")]
    public string BGSceneName = string.Empty;

    [XmlAttribute("UIImage")]
    public string UIImage = string.Empty;

    [XmlIgnore]
    public Vector3[] placePos;

    [XmlIgnore]
    public Quaternion[] placeRot;

    [XmlIgnore]
    public int PlaceCount { get { return null == placePos ? 0 : placePos.Length; } }

    [XmlAttribute("PlacePos")]
    public string[] PlacePos
    {
        get 
        {
            string[] pos;
            if (null != placePos && 0 < placePos.Length)
            {
                pos = new string[placePos.Length];
                for (int i = 0; i < placePos.Length; i++)
                    pos[i] = string.Format(CultureInfo.InvariantCulture, "{0:F2},{1:F2},{2:F2}", placePos[i].x, placePos[i].y, placePos[i].z);
            }
            else
            {
                // With no positions, one origin entry is still written, so reading it back yields
                // one place rather than none.
                pos = new string[1];
                pos[0] = string.Format(CultureInfo.InvariantCulture, "{0:F2},{1:F2},{2:F2}", 0, 0, 0);
            }
            return pos;
        }
        set 
        {
            // Allocation happens only while the array is null; an empty list leaves placePos null
            // and PlaceCount at 0.
            if (null == placePos && 0 < value.Length)
                placePos = new Vector3[value.Length];

            for (int i = 0; i < value.Length; i++)
            {
                // "1.5,0,-2" becomes Vector3(1.5, 0, -2); float.Parse throws on non-numeric parts.
                string[] s = value[i].Split(',');

                placePos[i].x = float.Parse(s[0], CultureInfo.InvariantCulture);
                placePos[i].y = float.Parse(s[1], CultureInfo.InvariantCulture);
                placePos[i].z = float.Parse(s[2], CultureInfo.InvariantCulture);
            }
        }
    }

    [XmlAttribute("PlaceRot")]
    public string[] PlaceRot
    {
        get
        {
            string[] rot;
            if (null != placeRot && 0 < placeRot.Length)
            {
                rot = new string[placeRot.Length];
                for (int i = 0; i < placeRot.Length; i++)
                    rot[i] = string.Format(CultureInfo.InvariantCulture, "{0:F2},{1:F2},{2:F2},{3:F2}", placeRot[i].x, placeRot[i].y, placeRot[i].z, placeRot[i].w);
            }
            else
            {
                // Empty rotations serialize as a single all-zero entry, mirroring the position
                // fallback.
                rot = new string[1];
                rot[0] = string.Format(CultureInfo.InvariantCulture, "{0:F2},{1:F2},{2:F2},{3:F2}", 0, 0, 0, 0);
            }
            return rot;
        }
        set
        {
            if (null == placeRot && 0 < value.Length)
                placeRot = new Quaternion[value.Length];

            for (int i = 0; i < value.Length; i++)
            {
                string[] s = value[i].Split(',');

                // Components are stored as parsed, without normalization; "0,0,0,1" gives the
                // identity rotation.
                placeRot[i].x = float.Parse(s[0], CultureInfo.InvariantCulture);
                placeRot[i].y = float.Parse(s[1], CultureInfo.InvariantCulture);
                placeRot[i].z = float.Parse(s[2], CultureInfo.InvariantCulture);
                placeRot[i].w = float.Parse(s[3], CultureInfo.InvariantCulture);
            }
        }
    }
}
