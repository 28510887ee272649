/*
 * Reflection helpers that let an object bind views and persist state through attributes on its
 * members. FindViews fills members tagged with FindViewAttribute using a lookup supplied by the
 * caller. SaveState and RestoreState move members tagged with PersistStateAttribute into and out
 * of a Bundle, keyed by member name. All three scan the public and non-public instance members of
 * the object's runtime type, and only fields and properties are assigned. SaveState and
 * RestoreState choose the Bundle accessor with the same type checks in the same order, so each
 * value is read back the way it was written.
 */
using System;
using System.Reflection;
using Android.OS;
using Newtonsoft.Json;

namespace EvneNor.AppAndroid.Helpers
{
    public static class ActivityHelper
    {
        /// <summary>
        /// Throws on the first tagged member whose id yields null, and members processed before it
        /// stay assigned.
        /// </summary>
        public static void FindViews(object instance, Func<int, Android.Views.View> findViewById)
        {
            var members = instance.GetType().GetMembers(BindingFlags.NonPublic |
                                                        BindingFlags.Public |
                                                        BindingFlags.Instance);
            foreach (var member in members)
            {
                var findViewAttribute = member.GetCustomAttribute<FindViewAttribute>();
                if (findViewAttribute != null)
                {
                    var view = findViewById(findViewAttribute.Id);

                    if (view == null)
                    {
                        throw new Exception("View not found for member " + member.Name);
                    }

                    // A tagged member that is neither a field nor a property is skipped here,
                    // whereas SaveState and RestoreState throw for it.
                    if (member is FieldInfo field)
                    {
                        field.SetValue(instance, view);
                    }
                    else if(member is PropertyInfo property)
                    {
                        property.SetValue(instance, view);
                    }
                }
            }
        }

        /// <summary>
        /// Writes only non-null values, so a null member leaves no key and RestoreState then leaves
        /// that member untouched.
        /// </summary>
        public static void SaveState(object instance, Bundle bundle)
        {
            var members = instance.GetType().GetMembers(BindingFlags.NonPublic |
                                                        BindingFlags.Public |
                                                        BindingFlags.Instance);
            foreach (var member in members)
            {
                var persistStateAttribute = member.GetCustomAttribute<PersistStateAttribute>();
                if (persistStateAttribute != null)
                {
                    var key = member.Name;

                    // The declared type, not the runtime type of the value, decides which Bundle
                    // accessor is used; any other kind of member carrying the attribute throws.
                    var (type, value) = member switch
                    {
                        FieldInfo field => (field.FieldType, field.GetValue(instance)),
                        PropertyInfo property => (property.PropertyType, property.GetValue(instance)),
                        _ => throw new NotSupportedException("Unsupported member " + member.Name)
                    };

                    // Unwraps nullable value types so that an int? member is stored with PutInt,
                    // just like an int.
                    var valueType = Nullable.GetUnderlyingType(type) ?? type;

                    if (value != null)
                    {
                        // Parcelables are checked first, so a parcelable type is never
                        // JSON-serialized.
                        if (typeof(IParcelable).IsAssignableFrom(valueType))
                        {
                            bundle.PutParcelable(key, value as IParcelable);
                        }
                        else if (valueType == typeof(string))
                        {
                            bundle.PutString(key, (string)value);
                        }
                        else if (valueType == typeof(int))
                        {
                            bundle.PutInt(key, (int)value);
                        }
                        else if (valueType == typeof(long))
                        {
                            bundle.PutLong(key, (long)value);
                        }
                        else if (valueType == typeof(short))
                        {
                            bundle.PutShort(key, (short)value);
                        }
                        else if (valueType == typeof(double))
                        {
                            bundle.PutDouble(key, (double)value);
                        }
                        else if (valueType == typeof(float))
                        {
                            bundle.PutFloat(key, (float)value);
                        }
                        else
                        {
                            // Every other type, including bool and collections, is stored as a
                            // JSON string and must round-trip through Json.NET.
                            bundle.PutString(key, JsonConvert.SerializeObject(value));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assigns only members whose name is a key in the bundle; all other members keep their
        /// current values.
        /// </summary>
        public static void RestoreState(object instane, Bundle bundle)
        {
            var members = instane.GetType().GetMembers(BindingFlags.NonPublic |
                                                       BindingFlags.Public |
                                                       BindingFlags.Instance);

            foreach (var member in members)
            {
                var persistStateAttribute = member.GetCustomAttribute<PersistStateAttribute>();
                if (persistStateAttribute != null)
                {
                    var key = member.Name;

                    var (type, setter) = member switch
                    {
                        FieldInfo field => (field.FieldType, new Action<object>(v => field.SetValue(instane, v))),
                        PropertyInfo property => (property.PropertyType, new Action<object>(v => property.SetValue(instane, v))),
                        _ => throw new NotSupportedException("Unsupported member " + member.Name)
                    };

                    var valueType = Nullable.GetUnderlyingType(type) ?? type;

                    // SaveState writes nothing for null, so a member that was null when saved is
                    // not reset to null here.
                    if (bundle.ContainsKey(key))
                    {
                        if (typeof(IParcelable).IsAssignableFrom(valueType))
                        {
                            // The member's type is passed so that on API 33 and above the typed
                            // Bundle overload is used.
                            var value = bundle.GetParcelableCompat(key, valueType);
                            setter(value);
                        }
                        else if (valueType == typeof(string))
                        {
                            setter(bundle.GetString(key));
                        }
                        else if (valueType == typeof(int))
                        {
                            setter(bundle.GetInt(key));
                        }
                        else if (valueType == typeof(long))
                        {
                            setter(bundle.GetLong(key));
                        }
                        else if (valueType == typeof(short))
                        {
                            setter(bundle.GetShort(key));
                        }
                        else if (valueType == typeof(double))
                        {
                            setter(bundle.GetDouble(key));
                        }
                        else if (valueType == typeof(float))
                        {
                            setter(bundle.GetFloat(key));
                        }
                        else
                        {
                            // Reverses the JSON fallback in SaveState. Adding a typed branch to
                            // one method but not the other would make this branch parse a value
                            // that was not written as JSON.
                            setter(JsonConvert.DeserializeObject(bundle.GetString(key), valueType));
                        }
                    }
                }
            }
        }
    }
}
