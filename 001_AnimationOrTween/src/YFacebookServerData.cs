using UnityEngine;
using JsonFx.Json;

/*
 * 페이스북 로그인에 대한 데이터 Protocol
 */




/// <summary>
/// 페이스북 사람의 List데이타 정보
/// </summary>
public class DFaceBookFriendData
{
    /// <summary>
    /// Holds the list under the Graph API "data" key; JsonFx leaves it null when that key is
    /// absent.
    /// </summary>
    public DFaceBookData[] data;  
}


/// <summary>
/// 페이스북 사람의 기본 정보
/// </summary>
public class DFaceBookData
{
    /// <summary>
    /// Strings start empty so a field missing from the Graph response reads as "" rather than null.
    /// </summary>
    public string email = string.Empty;
    public string id = string.Empty;
    public string name = string.Empty;	
	public DFacebookPicture picture;
    public YFacebookScore scores;
}

/// <summary>
/// 페이스북 사람들의 사진정보
/// </summary>
public class DFacebookPicture
{
    public DstFacebookData data;
}

/// <summary>
/// 페이스북 한사람의 구조
/// </summary>
public class DstFacebookData
{
    /// <summary>
    /// Stays empty when the response carries no picture url.
    /// </summary>
    public string url=string.Empty;
    public bool is_silhouette;
}


public class YFacebookScore
{
    public YDataFacebookScore[] data;
}

public class YDataFacebookScore
{
    public int score;
    public YApplicationFacebookScore application;	
}
