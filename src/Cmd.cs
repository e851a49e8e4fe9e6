/*
 * Attribute that tags a member with an optional comment string, empty when omitted.
 */
using UnityEngine;

public class Cmd : System.Attribute
{
    public string m_Comment;

    public Cmd(string _comment="")
    {
        m_Comment = _comment;
    }
}
