/*
 * Caches sprites by name in a list, pruned by a check flag. ResetCheck clears every entry's flag,
 * GetBuffer and GetSetBuffer set it again on the entries still in use, and ClearChecked then drops
 * every entry left unchecked. Lookup is a linear scan by name, so only the first entry with a
 * given name is ever found.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstanceBuffer : MonoBehaviour
{
    List<Buffers> buffer = new List<Buffers>();
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResetCheck()
    {
        for (int i = 0; i < buffer.Count; i++)
        {
            buffer[i].check = false;
        }
    }
    public void ClearChecked()
    {
        // Entries are collected first and removed afterwards, so the first loop never shrinks the
        // list it is indexing.
        List<Buffers> removeList = new List<Buffers>();
        for (int i = 0; i < buffer.Count; i++)
        {
            if(buffer[i].check == false)
            {
                removeList.Add(buffer[i]);
            }
        }
        for (int i = 0; i < removeList.Count; i++)
        {
            buffer.Remove(removeList[i]);
        }
    }

    public void SetBuffer(string n ,Sprite d)
    {
        var data = buffer.Find(a => a.name == n);
        // An existing entry is left as is: its sprite is not replaced and its check flag is not
        // set, so it can still be swept.
        if(data == null)
        {
            var buf = new Buffers();
            buf.name = n;
            buf.data = d;
            buf.check = true;
            buffer.Add(buf);
        }
    }

    /// <summary>
    /// Only tests presence; unlike GetBuffer it does not set the check flag.
    /// </summary>
    public bool IsBuffer(string n)
    {
        var data = buffer.Find(a => a.name == n);
        return data != null;
    }

    public Buffers GetBuffer(string n)
    {
        var data = buffer.Find(a => a.name == n);
        if(data != null)
        {
            data.check = true;
            return data;
        }
        else
        {
            return null;
        }
    }
    public Buffers GetSetBuffer(string n, Sprite d)
    {
        var data = buffer.Find(a => a.name == n);
        if (data == null)
        {
            var buf = new Buffers();
            buf.name = n;
            buf.data = d;
            buf.check = true;
            buffer.Add(buf);
            data = buf;
        }
        else
        {
            data.check = true;
        }
        return data;
    }

    public class Buffers
    {
        public string name;
        public Sprite data;
        public bool check;
    }

}
