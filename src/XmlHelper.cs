/*
 * Hashtable and ArrayList types that hold an XML tree as nested tables and lists, with path
 * lookups on nodes and stack-style access on lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class XMLNode : Hashtable
{

    public XMLNode()
        : base()
    {

    }

    public XMLNodeList GetNodeList(string path)
    {
        return GetObject(path) as XMLNodeList;
    }

    public XMLNode GetNode(string path)
    {
        return GetObject(path) as XMLNode;
    }

    public string GetValue(string path)
    {
        return GetObject(path) as string;
    }

    private object GetObject(string path)
    {
        // A path is split on '>', and after a segment that names a list the next segment is a list
        // index, so "items>0>name" reads the name value of the first item.
        string[] s = path.Split('>');

        XMLNode node = this;
        XMLNodeList list = null;
        bool isList = false;

        for (int i = 0; i < s.Length; i++)
        {
            object obj;
            if (isList)
            {
                node = (XMLNode)list[int.Parse(s[i])];
                obj = node;
                isList = false;
            }
            else
            {
            obj = node[s[i]];
                if (obj is ArrayList)
                {
                    list = (XMLNodeList)obj;
                    isList = true;
                }
                else
                {
                    // Any value that is not a list, including a child node or the null from a
                    // missing key, ends the walk and is returned at once.
                    return obj;
                }
            }
        }

        // A path that ends on a list key returns the list, and a path that ends on an index
        // returns that node.
        if (isList)
        {
            return list;
        }

        return node;
    }

}

public class XMLNodeList : ArrayList
{

    public XMLNodeList()
        : base()
    {

    }

    public XMLNode Pop()
    {
        XMLNode ret = null;
        // On an empty list Count - 1 is -1, and the indexer throws.
        ret = (XMLNode)this[this.Count - 1];
        this.Remove(ret);
        return ret;
    }

    public int Push(XMLNode item)
    {
        this.Add(item);
        return this.Count;
    }

}
