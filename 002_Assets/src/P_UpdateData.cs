using System;

/// <summary>
/// The update server's answer to checkver. Field names are the JSON keys. data holds the hot-fix
/// file list as "path|md5|size" lines (empty when there is nothing to update); force is 1 when the
/// update may not be skipped; files are fetched from url_hotfix/path.
/// </summary>
[Serializable]
public class P_UpdateData
{
    public string data;
    public int force;
    public string newver;
    public string url_hotfix;
}
