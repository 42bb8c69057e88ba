/*
 * Renders an object, such as one of these protobuf-net messages, as one line of readable text by
 * walking its public properties through reflection. Each non-null property becomes "Name: value ",
 * nested message objects become "Name { ... } " through a recursive call, and each element of a
 * generic list is written as its own entry. Byte arrays are turned into text through
 * ProtoConvert.Bytes2String. A null instance yields an empty string, and an exception is appended
 * to the output instead of being thrown.
 */
using System;
using System.Reflection;

namespace IxneNia
{
    public static class Debug
    {
        public static string ProtoToString(object Instance)
        {
            // Accumulates the result; if an exception occurs, the text built before the failure is
            // kept.
            string str = "";
            try
            {
                if (Instance != null)
                {
                    foreach (PropertyInfo proInst in Instance.GetType().GetProperties())
                    {
                        object value = proInst.GetValue(Instance);
                        string sep = "";
                        string valueText = "";
                        string suffix = "";
                        // Null properties, such as unset optional payloads in
                        // GenericCommonMessage, are omitted entirely.
                        if (value != null)
                        {
                            // System types cover primitives, string, byte[] and generic
                            // collections; enums and message classes in this namespace, such as
                            // GenericCommonMessage.MessageType, go to the branches further down.
                            if (proInst.PropertyType.FullName.StartsWith("System."))
                            {
                                // Drops any System-typed property whose name ends in Specified; a
                                // non-System property with that suffix is still printed.
                                if (proInst.Name.EndsWith("Specified")) continue;

                                if (String.Compare(proInst.PropertyType.FullName, "System.Byte[]", true) == 0)
                                {
                                    sep = ": \"";
                                    valueText = IxneNia.ProtoConvert.Bytes2String((byte[]) proInst.GetValue(Instance));
                                    suffix = "\" ";
                                }
                                else if (proInst.PropertyType.FullName.StartsWith("System.Collections.Generic") && proInst.PropertyType.IsGenericType)
                                {
                                    Type elementType = proInst.PropertyType.GetGenericArguments()[0];
                                    MethodInfo itemGetter = proInst.PropertyType.GetMethod("get_Item");
                                    if (itemGetter == null)
                                    {
                                        itemGetter = proInst.PropertyType.GetMethod("getItem");
                                    }

                                    PropertyInfo countProperty = proInst.PropertyType.GetProperty("Count");
                                    // An empty list adds nothing; a collection type without Count
                                    // or an indexer prints its type name instead.
                                    if ((countProperty != null) && (itemGetter != null))
                                    {
                                        int count = (int) countProperty.GetValue(value, null);
                                        if (count > 0)
                                        {
                                            for (int i = 0; i < count; i++)
                                            {
                                                object element = itemGetter.Invoke(value, new object[] { i });
                                                if (elementType.FullName.StartsWith("System.Byte[]"))
                                                {
                                                    str = str + "\"" + proInst.Name + ": " + IxneNia.ProtoConvert.Bytes2String((byte[]) element) + "\" ";
                                                }
                                                else if (elementType.BaseType == typeof(object) && elementType != typeof(string))
                                                {
                                                    str = str + proInst.Name + " { " + ProtoToString(element) + "} ";
                                                }
                                                else
                                                {
                                                    str = str + proInst.Name + ": " + element.ToString() + " ";
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        sep = ": ";
                                        valueText = proInst.PropertyType.FullName;
                                        suffix = " ";
                                    }
                                }
                                else
                                {
                                    sep = ": ";
                                    valueText = proInst.GetValue(Instance).ToString();
                                    suffix = " ";
                                }
                            }
                            else if (proInst.PropertyType.BaseType == typeof(object))
                            {
                                sep = " { ";
                                valueText = ProtoToString(proInst.GetValue(Instance));
                                if (valueText.Length == 0)
                                {
                                    sep = " {";
                                    valueText = " ";
                                }

                                suffix = "} ";
                            }
                            else
                            {
                                sep = ": ";
                                valueText = proInst.GetValue(Instance).ToString();
                                suffix = " ";
                            }

                            // An empty valueText suppresses the property, which covers collections
                            // written inline above and empty strings alike.
                            if (valueText.Length > 0)
                            {
                                str = str + proInst.Name + sep + valueText + suffix;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure ends the walk, for example a null list element reaching ToString;
                // the exception type, message and stack trace, plus those of one inner exception,
                // are appended on new lines.
                str = str + "\n [" + e.GetType().ToString() + "] " + e.Message + "\n" + e.StackTrace;
                if (e.InnerException != null)
                    str = str + "\n InnerException [" + e.InnerException.GetType().ToString() + "] " + e.InnerException.Message + "\n" + e.InnerException.StackTrace;
            }

            return str;
        }
    }
}
