/*
 * Keeps indicator palette groups in a dictionary keyed by group name and also adds each group as a
 * child of a host control collection, so a group can be found by name and its position read from
 * the collection. Init first restores groups from a binary settings file and, if reading throws at
 * any point, instead builds groups from the indicator dictionary, filtered by a fixed name list
 * and keyed by each indicator's GroupName. Item queries and selection walk a flattened list of all
 * items, taken group by group in dictionary order. Save writes groups by walking the host
 * collection backwards, and loading adds them back in file order with BringToFront, which puts
 * back the same child order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AlveNia.CommonTypes;
using ReadWriteLib;

namespace AlveNia.Indicators.UI.IndicatorPalette
{

  /// <summary>
  /// The class is used for controlling the set of group controls and all components contained within them.
  /// </summary>
  /// <remarks>This class is part of indicators palette logic</remarks>
  internal class GroupContainer
  {
    /// <summary>
    /// Kept in step with m_Controls: GetOrAddGroup and RemoveGroup change both, while RenameGroup
    /// only re-keys this map.
    /// </summary>
    Dictionary<string, ctrlItemGroup> m_Groups;
    /// <summary>
    /// Host collection whose child index order is used by ReorderGroups and Save.
    /// </summary>
    Control.ControlCollection m_Controls;
    string m_SettingsFile = Folders.DataFolder + @"\IndicatorPalette.dat";
    /// <summary>
    /// Only indicators whose Name is in this list get a default item; List.Contains compares names
    /// case-sensitively.
    /// </summary>
    static readonly List<String> m_AllowedIndicatorList = new List<string>(new string[] {"EMA", "SMA", "BBWidth", "AvgTrueRng", 
      "VolatilityChaikin", "CCI", "PercentR", "RoC", "RSI", "ADX", "DMI", "Change", "PercentChange", "Volume", "MACD", 
      "MFI", "ChaikinOsc", "EaseOfMov", "Acceleration", "Velocity", "Detrend", "RSIWA" });


    public GroupContainer(Control.ControlCollection controls)
    {
      // No groups exist yet; Init must run to fill the container.
      m_Controls = controls;
      m_Groups = new Dictionary<string, ctrlItemGroup>();
    }


    /// <summary>
    /// Inits the GroupContainer.
    /// </summary>
    public void Init()
    {
      // TryLoad returns false on any exception, a missing file included, and then defaults are
      // built.
      if (!TryLoad())
        FillDefaultValues();
    }

    public bool ContainsGroup(String gruopName)
    {
      return m_Groups.ContainsKey(gruopName);
    }

    public IEnumerable<ctrlItemGroup> Groups
    {
      get { return m_Groups.Values; }
    }

    public Int32 GroupsCount
    {
        get {return m_Groups.Count;}
    }

    /// <summary>
    /// Moved one group above another.
    /// </summary>
    public void ReorderGroups(ctrlItemGroup groupToMove, ctrlItemGroup groupInsteadOfMove)
    {
      // SetChildIndex moves groupToMove to the index the other group held and shifts the rest.
      // With A, B, C at 0, 1, 2, moving C onto B gives A, C, B.
      Int32 index = m_Controls.IndexOf(groupInsteadOfMove);
      m_Controls.SetChildIndex(groupToMove, index);
    }
      
    
    /// <summary>
    /// Rearranges indicators in group according to their number in m_Controls collection
    /// </summary>
    public void RebuildItems()
    {
        foreach (ctrlIndicatorPaletteItem item in Items)
            item.ApplyControlsOrder();
    }

    /// <summary>
    /// Return all indicator items.
    /// </summary>
    public ctrlIndicatorPaletteItem[] Items
    {
      get
      {
        List<ctrlIndicatorPaletteItem> items = new List<ctrlIndicatorPaletteItem>();
        // The order is dictionary order of groups, then each group's own item order;
        // SelectItemRange indices refer to this flattened order.
        foreach (ctrlItemGroup group in m_Groups.Values)
          items.AddRange(group.Items);
        // A new array is built on each call, so loops over Items work on a snapshot.
        return items.ToArray();
      }
    }

    /// <summary>
    /// Return selected indicator items.
    /// </summary>
    public ctrlIndicatorPaletteItem[] SelectedItems
    {
      get
      {
        List<ctrlIndicatorPaletteItem> items = new List<ctrlIndicatorPaletteItem>();
        foreach (ctrlIndicatorPaletteItem item in Items)
        {
          if (item.Selected)
            items.Add(item);
        }
        return items.ToArray();
      }
    }

    /// <summary>
    /// Deselects all indicator items.
    /// </summary>
    public void DeselectAll()
    {
      foreach (ctrlIndicatorPaletteItem item in Items)
        item.Selected= false;
    }

    /// <summary>
    /// Selects all indicator items.
    /// </summary>
    public void SelectAll()
    {
      foreach (ctrlIndicatorPaletteItem item in Items)
        item.Selected = true;
    }

    /// <summary>
    /// Selects single item in all controls.
    /// </summary>
    public void SelectSingleItem(ctrlIndicatorPaletteItem item)
    {
      // A null item leaves the current selection unchanged.
      if (item != null)
      {
        item.Selected = true;
        // Uses a reference comparison; every other item is deselected even if the given item
        // belongs to no group.
        foreach (ctrlIndicatorPaletteItem curItem in Items)
        {
          if (curItem != item)
            curItem.Selected = false;
        }
      }
    }

    /// <summary>
    /// Selects items from start index to end index (inclusive bounds)
    /// </summary>
    public void SelectItemRange(Int32 from, Int32 to)
    {
      // l_upper holds the smaller index. With from = 5 and to = 2, items 2 through 5 are selected.
      Int32 l_upper = Math.Min(from, to);
      Int32 l_lower = Math.Max(from, to);

      List<ctrlIndicatorPaletteItem> itemsInFirstPanel = new List<ctrlIndicatorPaletteItem>(Items);

      // Either bound outside 0..Count-1 throws; with no items, every call throws because Count-1
      // is -1.
      if (l_upper < 0 || l_lower > itemsInFirstPanel.Count - 1)
        throw new ArgumentOutOfRangeException();

      for (int i = 0; i < itemsInFirstPanel.Count; i++)
      {
        // Items outside the range are deselected, so the range replaces the current selection
        // rather than adding to it.
        itemsInFirstPanel[i].Selected = (i >= l_upper && i <= l_lower);
      }


    }

    /// <summary>
    /// Closes all groups.
    /// </summary>
    public void CloseAllGroups()
    {
      foreach (ctrlItemGroup group in m_Groups.Values)
        group.Opened = false;
    }

    /// <summary>
    /// Open all groups.
    /// </summary>
    public void OpenAllGroups()
    {
      foreach (ctrlItemGroup group in m_Groups.Values)
        group.Opened = true;
    }


    /// <summary>
    /// Returns or creates a group by name.
    /// </summary>
    public ctrlItemGroup GetOrAddGroup(String name)
    {
      ctrlItemGroup result = null;
      if (!m_Groups.TryGetValue(name, out result))
      {
        result = new ctrlItemGroup(name);
        result.GroupContainer = this;
        m_Groups.Add(name, result);
        m_Controls.Add(result);
        // BringToFront moves the new group to index 0 of the host collection.
        result.BringToFront();
      }

      return result;
    }

    /// <summary>
    /// Removes a group.
    /// </summary>
    public Boolean RemoveGroup(String name)
    {
      ctrlItemGroup item2Remove = null;
      if (m_Groups.TryGetValue(name, out item2Remove))
      {
        // Items is read again on each pass; each item is taken out of the group before it is
        // disposed.
        while (item2Remove.Items.Length > 0)
        {
          ctrlIndicatorPaletteItem item = item2Remove.Items[0];
          item2Remove.RemoveItem(item);
          item.Dispose();
        }
        m_Groups.Remove(name);
        m_Controls.Remove(item2Remove);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Renames group.
    /// </summary>
    public void RenameGroup(String name, String newName)
    {
      ctrlItemGroup group = null;
      if (m_Groups.TryGetValue(name, out group))
      {
        // If newName is already a key, Add throws after the old key has been removed.
        m_Groups.Remove(name);
        m_Groups.Add(newName, group);
        group.Name = newName;
      }
    }



    private Boolean TryLoad()
    {
      Boolean result = false;
      BinaryFileReadWriter rw = null;
      try
      {
        rw = new BinaryFileReadWriter(m_SettingsFile);
        rw.StartReading();

        // The count is read first, then groups named Group0 through Group(count-1), the same keys
        // Save writes.
        Int32 count = rw.ReadInt(@"ElementCout");
        for (Int32 i = 0; i < count; i++)
        {
          ctrlItemGroup item = null;
          rw.Read<ctrlItemGroup>(@"Group" + i, ref item);
          m_Groups.Add(item.Name, item);
          item.GroupContainer = this;
        }

        // Groups are added to the host only after every record has been read.
        ShowExistingGroups();

        result = true;
      }
      catch (Exception)
      {
        result = false;
      }
      finally
      {
        if (rw != null)
          rw.EndReading();
      }
      return result;
    }

    /// <summary>
    /// Saves the GroupContainer according to it's management by user
    /// </summary>
    public void Save()
    {
      BinaryFileReadWriter rw = null;
      try
      {
        // Any exception during writing is swallowed, so the caller gets no sign of a failed save;
        // EndWriting still runs in finally.
        rw = new BinaryFileReadWriter(m_SettingsFile);
        rw.StartWriting();
        rw.Write(@"ElementCout", m_Groups.Values.Count);
        for (Int32 i = 0; i < m_Controls.Count; i++)
        {
            // Writes children from last to first. With groups at indices 0, 1, 2, Group0 is the
            // one at index 2; on reload Group0 is added first and Group2 ends at index 0 again.
            ctrlItemGroup ctrlGroup = (m_Controls[m_Controls.Count - i - 1] as ctrlItemGroup);
            rw.Write(@"Group" + i, ctrlGroup);
        }
      }
      catch (Exception)
      {
      }
      finally
      {
        if (rw != null)
          rw.EndWriting();
      }
    }

    /// <summary>
    /// Fills the GroupContainer with default set of group containing the indicators specified in m_AllowedIndicatorList
    /// </summary>
    private void FillDefaultValues()
    {
        IList<IIndicator> indicators = IndicatorDictionary.Instance.GetAllIndicators(true);
        foreach (IIndicator i in indicators)
        {
            if (!m_AllowedIndicatorList.Contains(i.Name))
                continue;

            IndicatorPaletteItemProperties props = new IndicatorPaletteItemProperties(i);
            ctrlIndicatorPaletteItem item = new ctrlIndicatorPaletteItem(props);
            // A group is created when the first indicator with that GroupName is found, and is
            // shown only by ShowExistingGroups.
            String groupName = i.GroupName;
            ctrlItemGroup group = null;
            if (!m_Groups.TryGetValue(groupName,out group))
            {
                group = new ctrlItemGroup(groupName);
                group.GroupContainer = this;
                m_Groups.Add(groupName,group);
            }
            group.AddItem(item);
        }
        ShowExistingGroups();
    }



    private void ShowExistingGroups()
    {
      foreach (ctrlItemGroup group in m_Groups.Values)
      {
        // Each group is brought to front in turn, so the last one enumerated ends at index 0.
        m_Controls.Add(group);
        group.BringToFront();
      }
    }
  }
}
