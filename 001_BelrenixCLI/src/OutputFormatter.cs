/*
 * Prints an API reply either as the raw JSON body or as a fixed-width text table. For a table, the
 * body is deserialized into a list of T, which has one item when isArray is false. Column
 * definitions looked up by T then drive a header row, a dashed rule and one row per item. Each
 * cell's value is read by reflection from the property the column names.
 */
using System.Reflection;
using System.Text.Json;
using Belrenix.Api.Models;

namespace Belrenix.CLI;

public class OutputFormatter
{
    /// <summary>
    /// Table output works only for types that have an entry here. Any other T makes the lookup in
    /// WriteResponse throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<Type, ColumnDef[]> s_columnDefMap = new Dictionary<Type, ColumnDef[]>{
        {typeof(CustomApp), new ColumnDef[]{
            new ColumnDef(name:"App ID", property:"AppId", maxChars:36),
            new ColumnDef(name:"Package Name", property:"PackageName", maxChars:35),
            new ColumnDef(name:"Version", property:"PackageVersion", maxChars:10),
            new ColumnDef(name:"Deployment", property:"DeploymentStatus", maxChars:10),
        }}
    };

    private class ColumnDef{
        public string Name;
        public string Property;
        public int MaxChars;
        
        public ColumnDef(string name, string property, int maxChars){
            Name = name;
            Property = property;
            MaxChars = maxChars;
        }
    }

    public static async Task WriteResponse<T>(HttpResponseMessage response, bool isArray, OutputFormat format){
        var json = await response.Content.ReadAsStringAsync();
        // The JSON body is read before the switch, but OutputFormat.None matches no case, so
        // nothing is printed.
        switch(format){
        case OutputFormat.Json:
            Console.WriteLine(json);
            break;
        case OutputFormat.Table:
            List<T> items;
            if (isArray){
                items = JsonSerializer.Deserialize<List<T>>(json)!;
            }
            else{
                T item = JsonSerializer.Deserialize<T>(json)!;
                items = new List<T>(){ item };
            }
            ColumnDef[] columns = s_columnDefMap[typeof(T)];
            foreach (var column in columns){
                Console.Write(column.Name);
                // Header cells get padding up to maxChars plus one space so they line up with data
                // cells: "Version" (7 chars) with maxChars 10 gets 4 spaces, for 11 columns in
                // all.
                Console.Write(new string(' ', column.MaxChars - column.Name.Length + 1));
            }
            Console.WriteLine();
            foreach (var column in columns){
                Console.Write(new string('-', column.MaxChars));
                Console.Write(" ");
            }
            Console.WriteLine();
            foreach (var item in items){
                foreach (var column in columns){
                    PropertyInfo prop = typeof(T).GetProperty(column.Property)!;
                    // The property value is converted with ToString, so enums print their member
                    // names, not their JSON strings.
                    string value = prop.GetValue(item)!.ToString()!;
                    Console.Write(MakeFixedWidth(value, column.MaxChars));
                }
                Console.WriteLine();
            }
            break;
        }
    }
    /// <summary>
    /// Pads or cuts input to exactly maxChars plus one separating space. For maxChars 10, "1.0"
    /// becomes "1.0" followed by 8 spaces, and a 13-character value keeps its first 7 characters
    /// followed by "...".
    /// </summary>
    private static string MakeFixedWidth(string input, int maxChars){
        if (input.Length > maxChars){
            input = input.Substring(0, maxChars-3) + "...";
        }
        return input + new String(' ', maxChars - input.Length + 1);
    }
}
