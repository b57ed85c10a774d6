// Stand-in for CocosSharp's renderer, content lookup, user defaults and log. The renderer draws
// nothing: its only output is the screen dump, the running scene as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace CocosSharp
{
    public class CCCustomCommand
    {
        internal readonly Action Action;

        public CCCustomCommand(Action action)
        {
            Action = action;
        }
    }

    public class CCRenderer
    {
        readonly List<CCCustomCommand> _commands = new List<CCCustomCommand>();

        public void AddCommand(CCCustomCommand command)
        {
            _commands.Add(command);
        }

        internal void RunCommands()
        {
            foreach (var command in _commands.ToArray())
            {
                command.Action();
            }
            _commands.Clear();
        }

        /// <summary>
        /// The visible nodes in draw order, in whole world units: labels, sprites and drawn lines.
        /// </summary>
        internal string Dump(CCScene scene)
        {
            var text = new StringBuilder();
            text.Append("screen ").AppendLine(scene == null ? "none" : TypeName(scene.GetType()));
            if (scene != null)
            {
                Dump(scene, text);
            }
            return text.AppendLine("end").ToString();
        }

        static void Dump(CCNode node, StringBuilder text)
        {
            if (!node.Visible)
            {
                return;
            }
            if (node.Opacity > 0)
            {
                var world = node.WorldTransform;
                var center = world.Transform(new CCPoint(node.ContentSize.Width / 2, node.ContentSize.Height / 2));
                switch (node)
                {
                    case CCLabel label:
                        text.AppendLine($"label {Whole(center.X)} {Whole(center.Y)} {label.Text}");
                        break;
                    case CCSprite sprite:
                        var width = node.ContentSize.Width * Math.Sqrt(world.A * world.A + world.B * world.B);
                        var height = node.ContentSize.Height * Math.Sqrt(world.C * world.C + world.D * world.D);
                        text.AppendLine($"sprite {Whole(center.X)} {Whole(center.Y)} {Whole(width)} {Whole(height)} "
                            + $"{node.Color.R} {node.Color.G} {node.Color.B} {Whole(node.WorldRotation)}"
                            + (sprite.ImageName == null ? "" : " " + sprite.ImageName));
                        break;
                    case CCDrawNode drawNode:
                        foreach (var line in drawNode.Lines.ToArray())
                        {
                            var from = world.Transform(line.From);
                            var to = world.Transform(line.To);
                            text.AppendLine($"line {Whole(from.X)} {Whole(from.Y)} {Whole(to.X)} {Whole(to.Y)} "
                                + $"{line.Color.R} {line.Color.G} {line.Color.B}");
                        }
                        break;
                }
            }
            foreach (var child in node.DrawnChildren.ToArray())
            {
                Dump(child, text);
            }
        }

        static string Whole(double value) => ((long)Math.Round(value)).ToString(CultureInfo.InvariantCulture);

        static string TypeName(Type type) => !type.IsGenericType ? type.Name
            : type.Name.Substring(0, type.Name.IndexOf('`')) + "<" + string.Join(",", type.GetGenericArguments().Select(TypeName)) + ">";
    }

    /// <summary>
    /// Finds content files under the application's content root, beside the app's assembly.
    /// </summary>
    internal static class CCContent
    {
        public static string Find(string name, params string[] extensions)
        {
            var application = CCApplication.Current;
            var root = Path.Combine(AppContext.BaseDirectory, application?.ContentRootDirectory ?? string.Empty);
            var folders = new[] { root }.Concat((application?.ContentSearchPaths ?? new List<string>()).Select(p => Path.Combine(root, p)));
            var candidates = folders.SelectMany(folder => new[] { "" }.Concat(extensions).Select(ext => Path.Combine(folder, name + ext)));
            return candidates.FirstOrDefault(File.Exists)
                ?? throw new FileNotFoundException($"content '{name}' not found under {root}", name);
        }
    }

    /// <summary>
    /// String values kept in a file in the app's data folder, written on Flush.
    /// </summary>
    public class CCUserDefault
    {
        const string FileName = "UserDefault.json";
        static string _dataFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            Assembly.GetEntryAssembly()?.GetName().Name ?? "CocosSharp");
        static CCUserDefault _shared;

        readonly Dictionary<string, string> _values;
        readonly SortedSet<string> _changed = new SortedSet<string>();

        CCUserDefault()
        {
            var path = Path.Combine(_dataFolder, FileName);
            _values = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        /// <summary>
        /// Setting the folder starts over from the values kept there.
        /// </summary>
        public static string DataFolder
        {
            get => _dataFolder;
            set
            {
                _dataFolder = value;
                _shared = null;
            }
        }

        public static CCUserDefault SharedUserDefault => _shared ??= new CCUserDefault();

        public string GetStringForKey(string key, string defaultValue)
        {
            lock (_values) return _values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public void SetStringForKey(string key, string value)
        {
            lock (_values)
            {
                _values[key] = value;
                _changed.Add(key);
            }
        }

        public void Flush()
        {
            lock (_values)
            {
                Directory.CreateDirectory(_dataFolder);
                File.WriteAllText(Path.Combine(_dataFolder, FileName), JsonSerializer.Serialize(_values));
                CCLog.Log("userdefault: flush " + string.Join(", ", _changed));
                _changed.Clear();
            }
        }
    }

    public static class CCLog
    {
        public static void Log(string message)
        {
            Console.WriteLine(message);
        }
    }
}
