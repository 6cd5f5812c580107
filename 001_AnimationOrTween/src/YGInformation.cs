/*
 * Plain holder for one player's id, name, picture URL, email, two scores, ranking and reset time.
 */
using UnityEngine;


public class YGInformation
{
    public string sId=string.Empty;
    public string sName = string.Empty;
    public string sUrl = string.Empty;
    public string e_mail = string.Empty;
    public int nScore; 
    public int nScore2;
    public int nRanking;
    public string ResetTimeofSendingLife;
};
