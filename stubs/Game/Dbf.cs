// Stand-in for one table of the game's database.
using System.Collections.Generic;

public class Dbf<T> where T : DbfRecord
{
    private readonly Dictionary<int, T> m_records = new Dictionary<int, T>();

    public void AddRecord(T record)
    {
        m_records[record.ID] = record;
    }

    /// <summary>
    /// Null when there is no record with that id.
    /// </summary>
    public T GetRecord(int id)
    {
        return m_records.TryGetValue(id, out T record) ? record : null;
    }

    public IEnumerable<T> GetRecords()
    {
        return m_records.Values;
    }
}
