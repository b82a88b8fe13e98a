/*
 * Minimal XML scanner built on string searches. Read moves a cursor from one '<...>' tag to the
 * next and fills the public fields with that tag's name, its attribute values, and for an open tag
 * the trimmed text up to the next '<'. ReadAll calls Read repeatedly and builds a flat list of
 * XMLTag nodes in document order, linked into a tree through parent and children. SetNewXML resets
 * the cursor so the reader can be reused on another string.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class XMLTag
{
    public string name;
    public XMLTag parent;
    /// <summary>
    /// Holds the number of unclosed non-self-closing tags at the point where this tag opened; a
    /// root tag has 0.
    /// </summary>
    public int parentLevel;
    public List<string> attributes;
    public string content;
    public List<XMLTag> children;

    public XMLTag()
    {
       name = string.Empty;
		parent = null;
		parentLevel = 0;
		attributes = new List<string>();
		content = string.Empty;
		children = new List<XMLTag>();
    }
}

[Serializable]
public class XMLReader
{
    public string tagName = string.Empty;
    public bool isOpeningTag;
    public bool isOneLineTag;
    public string content = string.Empty;
    public List<string> attributes = new List<string> ();

    /// <summary>
    /// Index in _xmlString where the next Read starts searching.
    /// </summary>
    private int _idx;
    private string _xmlString = string.Empty;   

    public XMLReader(string newXmlString)
    {
        _xmlString = newXmlString;
    }

    public void SetNewXML(string newXmlString)
    {
        _xmlString = newXmlString;
        _idx = 0;
    }

    public List<XMLTag> ReadAll()
    {
        List<XMLTag> list = new List<XMLTag> ();
        XMLTag curParent = null;
        int numOfOpenings = 0;
        // Each Read call produces one tag, and the loop stops at the first Read that returns
        // false.
        while (Read () == true)
        {
            if (isOpeningTag)
            {
                // Processing instructions such as "<?xml ...?>" come back as opening tags with an
                // empty name and are dropped here.
                if (tagName == string.Empty)
                    continue;

                XMLTag newTag = new XMLTag ();
                newTag.name = tagName;
                newTag.parent = curParent;
                newTag.parentLevel = numOfOpenings;
                newTag.content = content;
                // This is safe to share because Read allocates a new attributes list on every
                // call.
                newTag.attributes = attributes;

                if (curParent != null)
                    curParent.children.Add (newTag);

                // Self-closing tags are never made the parent, so the tags that follow stay
                // siblings.
                if (! isOneLineTag)
                {
                    numOfOpenings++;
                    curParent = newTag;
                }

                list.Add (newTag);
            }
            else
            {
                // A closing tag moves one level up. The name is not checked against the open tag,
                // so any closing tag pops the current parent.
                if (numOfOpenings > 0)
                    numOfOpenings--;

                if (curParent == null || curParent.parent == null)
                    curParent = null;
                else
                    curParent = curParent.parent;

            }
        }
        return list;
    }

	public bool Read()
	{
		// The fields default to a self-closing opening tag with empty name and content, and each
		// later step overrides these defaults.
		isOpeningTag = true;
		isOneLineTag = true;
		content = string.Empty;
		tagName = string.Empty;
		attributes = new List<string> ();

		_idx = _xmlString.IndexOf("<", _idx);
		if (_idx == -1)
			return false;

		// Moves past '<', so the substring below holds the text between the brackets.
		_idx++;

		int endIdx = _xmlString.IndexOf (">", _idx);

		if (endIdx == -1)
			return false;

		string str = _xmlString.Substring (_idx, endIdx - _idx);

        // For "?" tags the cursor moves to '>' and no name or attributes are set.
        if (str.StartsWith("?"))
        {
            _idx = endIdx;
            return true;
        }
 
		int i = 0;
		// Attribute values must be single-quoted with the quote directly after '='. For "id='5'",
		// the index of '=' plus 2 lands on '5' and the next quote ends the value. Only the values
		// are kept, in order, and the names are discarded.
		int attribIdx = str.IndexOf ("=", 0);
		while (attribIdx != -1) 
		{
			attribIdx += 2;
			i = str.IndexOf ("'", attribIdx);
			attributes.Add (str.Substring (attribIdx, i - attribIdx));
			attribIdx = str.IndexOf("=", attribIdx);
		}

		// The name is the text before the first space, with a trailing '/' removed, so "<br/>"
		// gives "br".
		tagName = str.Split (' ')[0].TrimEnd ('/');

		_idx = endIdx;

		// A leading '/' marks a closing tag, which never has content.
		if (tagName.StartsWith ("/"))
		{
			isOpeningTag = false;
			tagName = tagName.Remove (0, 1);
			return true;
		}

		// For an open tag, the content runs from just after '>' to the next '<'. For a tag whose
		// first child starts right away, this is only whitespace, which trims to empty.
		if (! str.EndsWith("/"))
		{
			isOneLineTag = false;
			int contentEndIdx = _xmlString.IndexOf("<", _idx);
			if (contentEndIdx == -1)
				return false;
			content = _xmlString.Substring (_idx + 1,  contentEndIdx - _idx - 1);
			content = content.Trim();
			// Leaves the cursor on the next '<', where the following Read starts.
			_idx = contentEndIdx;    
		}

		return true;
	}

    /// <summary>
    /// Returns false when the closing tag named endingTag is reached, so a caller can loop over one
    /// element's contents.
    /// </summary>
    public bool Read(string endingTag)
    {
        bool ret = Read();

        if (tagName == endingTag && ! isOpeningTag)
        {
            ret = false;
        }

        return ret;
    }


    /// <summary>
    /// Attributes are accessed by position only, in source order.
    /// </summary>
    public string GetAttribute(int index)
    {
        return attributes [index];
    }
}
