/*
 * Caches Unity Objects by name with a check-flag sweep, and adds loaders that fetch an Image or
 * Sprite through CoreSystem.AssetLoad on the first request for a path and return the cached object
 * afterwards. A pass runs ResetCheck, then the lookups whose entries should survive, then
 * ClearChecked, which removes every entry whose flag was not set again. Clear empties the cache
 * outright.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LocUI;

public class InstanceBuffersBase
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

    public void Clear()
    {
        buffer.Clear();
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
        // Collected first and removed after, so the scan never runs over a list it is shrinking.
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

    public void SetBuffer(string n ,Object d)
    {
        var data = buffer.Find(a => a.name == n);
        // An existing name is left untouched, including its check flag.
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
    /// Does not mark the entry, so it does not protect it from ClearChecked.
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
    public Buffers GetSetBuffer(string n, Object d)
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

    public Image GetLoadImage(string fn)
    {
        var data = buffer.Find(a => a.name == fn);
        // Whatever Load returns is stored and added, so later calls reuse that result without
        // loading the path again.
        if(data == null)
        {
            var buf = new Buffers();
            buf.name = fn;
            buf.data = CoreSystem.AssetLoad.Load<Image>(fn);
            buffer.Add(buf);
            data = buf;
        }
        // Set for new and cached entries alike, which GetLoadSprite reaches through its two
        // branches instead.
        data.check = true;
        // If an entry of this name was stored through SetBuffer or GetSetBuffer with an object
        // that is not an Image, this cast throws.
        return (Image)data.data;
    }

    public Sprite GetLoadSprite(string fn)
    {
        var data = buffer.Find(a => a.name == fn);
        if(data == null)
        {
            var buf = new Buffers();
            buf.name = fn;
            buf.data = CoreSystem.AssetLoad.Load<Sprite>(fn);
            buf.check = true;
            buffer.Add(buf);
            data = buf;
        }
        else
        {
            data.check = true;
        }
        // Same rule as GetLoadImage: the stored object must be a Sprite, or the cast throws.
        return (Sprite)data.data;
    }

    public class Buffers
    {
        public string name;
        public Object data;
        public bool check;
    }

}
