/*
 * Keeps items of one type in a List. When a web context exists, that list lives in the user's
 * session under a key named after the list's type, so every repository of the same item type in
 * one session shares it. The List property loads the session copy or registers the local one, and
 * each write ends with Persist to store it back. Ids come from GetNextId as the highest stored Id
 * plus one, and Persist(T) chooses insert or update by that Id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

public interface IFakeable
{
    int Id { get; set; }
    void CreateFakeData(int id);
}

public class FakeRepository<T>  where T:IFakeable
{
    bool _useWebPersistence = false;
    protected List<T> _list = new List<T>();
    readonly string CACHE_KEY;

    public FakeRepository()
    {
        // This is checked only once, here; without an HttpContext the items live only in this
        // instance's _list.
        _useWebPersistence = HttpContext.Current != null;
        CACHE_KEY = _list.GetType().ToString();
    }

    public static FakeRepository<T> Create()
    {
        return new  FakeRepository<T>();
    }

    protected virtual List<T> List
    {
        get
        {
            if (_useWebPersistence)
            {
                if (HttpContext.Current.Session[CACHE_KEY] != null)
                {
                    _list = (HttpContext.Current.Session[CACHE_KEY]) as List<T>;
                }
                else
                {
                    HttpContext.Current.Session.Add(CACHE_KEY, _list);
                }
            }

            return _list;
        }
    }

    protected virtual void Persist()
    {
        if (_useWebPersistence)
        {
            HttpContext.Current.Session[CACHE_KEY] = List;
        }
    }

    public virtual T GetById(int id)
    {
        // Ids must be unique, because SingleOrDefault throws if two items share one; when none
        // match it gives the default, which is null for classes.
        return List.SingleOrDefault(b => b.Id == id);
    }

    public virtual bool Exists(T item)
    {
        var savedItem = List.SingleOrDefault(b => b.Id == item.Id);
        var exists = false;

        if (savedItem != null)
        {
            // An Id of 0 or below counts as new even if it is stored, so Persist inserts the item
            // with a fresh Id.
            if (item.Id > 0)
            {
                exists = true;
            }
        }

        return exists;
    }

    public virtual void Persist(T item)
    {
        if(Exists(item))
        {
            Update(item);
        }
        else
        {
            Insert(item);
        }
    }

    public virtual void Insert(T item)
    {
        item.Id = GetNextId();
        List.Add(item);
        Persist();
    }

    public virtual void Update(T item)
    {
        var itemToDelete = GetById(item.Id);
        // The replacement is added at the end, but GetAll orders by Id, so its place in the
        // listing stays the same.
        List.Remove(itemToDelete);
        List.Add(item);
        Persist();
    }

    public virtual void Delete(int Id)
    {
        var itemToDelete = GetById(Id);
        List.Remove(itemToDelete);
        Persist();
    }

    public virtual IList<T> GetAll()
    {
        // Newest first: with Ids 1, 2 and 3 stored, this returns 3, 2, 1 as a new list.
        return List.OrderByDescending(b => b.Id).ToList();
    }

    public virtual bool HasItems
    {
        get
        {
            return (List.Count > 0);
        }
    }

    public virtual FakeRepository<T> Add(int numberOfItems)
    {
        return Add(numberOfItems, true);
    }

    /// <summary>
    /// Items are added only when addOnlyIfEmpty is true and the store is empty. In that case nextId
    /// stays 1, as GetNextId gives for an empty store, so fake Ids run 1 to numberOfItems.
    /// </summary>
    public virtual FakeRepository<T> Add(int numberOfItems, bool addOnlyIfEmpty)
    {
        var items = List.Select(b => b).Take(numberOfItems);
        var count = items.Count();

        bool addThem = (addOnlyIfEmpty && count == 0);

        if (addThem)
        {
            if (count < numberOfItems)
            {
                int amountToAdd = numberOfItems - count;

                int nextId = 1;

                if (count > 0)
                {
                    nextId = GetNextId();
                }
                    
                for (int i = nextId; i < (amountToAdd+nextId); i++)
                {
                    // T needs a public parameterless constructor for Activator.CreateInstance.
                    var item = (IFakeable) System.Activator.CreateInstance(typeof (T));
                    item.CreateFakeData(i);
                    List.Add((T)item);
                }

                Persist();
            }
        }

        return this;
    }

    protected virtual int GetNextId()
    {
        if (List.Count > 0)
        {
            // Negative Ids are skipped, so stored Ids 1, 2 and 5 give 6.
            return List.Where(b => b.Id > -1).Select(b => b.Id).Max() + 1;
        }
        else
        {
            return 1;
        }
        
    }
}
