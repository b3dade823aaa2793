using System.Collections.Generic;

/// <summary>
/// The user's notes on networks (the grid's annotation column), keyed by the network's id hash. Capture files
/// carry them in their notes section.
/// </summary>
public sealed class AnnotationTracker
{
    public Dictionary<string, string> Notes { get; set; } = new Dictionary<string, string>();

    public Dictionary<string, string> Entries => Notes;

    /// <summary>Notes were changed since they were loaded or saved.</summary>
    public bool IsDirty { get; set; }

    public bool Is_Database_Modified { get => IsDirty; set => IsDirty = value; }

    /// <summary>Sets a note as it was read from a file.</summary>
    public void Set_Note(string key, string note)
    {
        Notes[key] = note;
    }

    /// <summary>Sets a note that the user typed.</summary>
    public void SaveAnnotation(string key, string note)
    {
        if (string.IsNullOrEmpty(note))
        {
            Notes.Remove(key);
        }
        else
        {
            Notes[key] = note;
        }
        IsDirty = true;
    }

    public string GetAnnotation(int hash)
    {
        return Notes.TryGetValue(hash.ToString(), out string note) ? note : string.Empty;
    }

    public void Reset()
    {
        Notes.Clear();
        IsDirty = false;
    }
}
