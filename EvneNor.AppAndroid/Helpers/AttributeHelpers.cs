/*
 * Marker attributes for properties and fields: FindView carries a view resource id, and
 * PersistState carries no data.
 */
using System;

namespace EvneNor.AppAndroid.Helpers;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class FindViewAttribute(int id) : Attribute
{
    public int Id { get; } = id;
}

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class PersistStateAttribute : Attribute;
