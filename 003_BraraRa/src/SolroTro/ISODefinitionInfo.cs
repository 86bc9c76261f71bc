/*
 * Holds a version number, initially 56, and a table of ISOElement entries keyed by int.
 */
using System;
using System.Collections.Generic;

using SolroTro;

namespace SolroTro
{
  class ISODefinitionInfo
  {
    private int m_version = 56;

    public int Version
    {
      get { return m_version; }
      set { m_version = value; }
    }
    /// <summary>
    /// SortedDictionary enumerates entries in ascending key order.
    /// </summary>
    private SortedDictionary<int, ISOElement> m_ElementList = new SortedDictionary<int, ISOElement>();

    public SortedDictionary<int, ISOElement> ISODefinitions
    {
      get { return m_ElementList; }
      set { m_ElementList = value; }
    }
  }
}
