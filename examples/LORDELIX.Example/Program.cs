// The one short example: opens the library parts' screens and calls their APIs by name, with the
// connection from App.config, as the modules that call them would. Each part's jobs are in Example.<part>.cs.
using System;
using System.Linq;
using System.Reflection;

namespace LORDELIX.Example
{
    [AttributeUsage(AttributeTargets.Method)]
    public class JobAttribute : Attribute
    {
        public string Name, Help;
        public JobAttribute(string name, string help) { Name = name; Help = help; }
    }

    static partial class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            var jobs = typeof(Program).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Select(m => new { m, j = (JobAttribute)m.GetCustomAttribute(typeof(JobAttribute)) }).Where(x => x.j != null).ToList();
            var job = args.Length > 0 ? jobs.FirstOrDefault(x => x.j.Name == args[0]) : null;
            if (job == null)
            {
                Console.WriteLine("usage: LORDELIX.Example.exe <job> [arguments]");
                foreach (var x in jobs.OrderBy(x => x.j.Name)) Console.WriteLine("  " + x.j.Name.PadRight(28) + x.j.Help);
                return 2;
            }
            job.m.Invoke(null, new object[] { args.Skip(1).ToArray() });
            return 0;
        }
    }
}
