/*
 * Holds the window layout, the last directory and the rename and date-change settings, and
 * persists them as JSON in config.json. Load falls back to Default when that file is absent, and
 * Save overwrites it with the serialized object.
 */
using System.Text.Json;

namespace PeldaVex
{
    public class Config
    {
        /// <summary>
        /// A new instance is built on every access, so Date and Time take the current clock at the
        /// moment Default is read. CalcChoice and TabPageChoice hold control Name values that the
        /// form matches by string.
        /// </summary>
        public static Config Default => new Config
        {
            WindowSize = new Size(800, 480),
            BodySplitDistance = 150,
            SubSplitDistance = 150,
            ColumnWidthes = new int[] { 150, 50, 150, 150, 150 },

            Directory = AppContext.BaseDirectory,

            Rename = new Config.RenameItems
            {
                BeforeNameRegex = @"^(.*)$",
                AfterNameRegex = @"${1}",
            },
            DateTimeChange = new Config.DateTimeChangeItems
            {
                CreateDateTimeChecked = false,
                UpdateDateTimeChecked = false,
                AccessDateTimeChecked = false,

                CalcChoice = "calcNoneRadioButton",
                Date = DateTime.Now.ToString("yyyy/MM/dd"),
                Time = DateTime.Now.ToString("HH:mm:ss"),
                CalcTime = "00:00:00",
            },

            FilterNameRegex = @"^(.*)$",

            TabPageChoice = "renameTabPage",
        };

        public class RenameItems
        {
            public string BeforeNameRegex { get; set; }
            public string AfterNameRegex { get; set; }
        }

        public class DateTimeChangeItems
        {
            public bool CreateDateTimeChecked { get; set; }
            public bool UpdateDateTimeChecked { get; set; }
            public bool AccessDateTimeChecked { get; set; }

            /// <summary>
            /// Holds the Name of the selected radio button, not an enum, so renaming a control
            /// breaks the match on load.
            /// </summary>
            public string CalcChoice { get; set; }
            public string Date { get; set; }
            public string Time { get; set; }
            public string CalcTime { get; set; }
        }

        public string Directory { get; set; }

        public Size WindowSize { get; set; }
        public int BodySplitDistance { get; set; }
        public int SubSplitDistance { get; set; }
        public int[] ColumnWidthes { get; set; }

        public RenameItems Rename { get; set; }
        public DateTimeChangeItems DateTimeChange { get; set; }

        public string FilterNameRegex { get; set; }

        public string TabPageChoice { get; set; }

        /// <summary>
        /// This is a relative path, so it resolves against the process working directory rather
        /// than the executable's folder.
        /// </summary>
        private const string FilePath = "config.json";

        public static Config Load()
        {
            if (!File.Exists(FilePath))
                return Config.Default;

            // The result is used as-is, so any property missing from the JSON keeps its C# default
            // instead of the value from Default.
            return JsonSerializer.Deserialize<Config>(File.ReadAllText(FilePath));
        }

        public static void Save(Config config)
        {
            var jsonString = JsonSerializer.Serialize(config);
            File.WriteAllText(FilePath, jsonString);
        }
    }
}
