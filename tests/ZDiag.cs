using System; using System.IO; using System.Linq; using UnityEngine; using Xunit;
public class Diag {
  [Fact] public void Run() {
    var sw = new StringWriter(); 
    TestGame.Fight(int.Parse(Environment.GetEnvironmentVariable("MODE") ?? "1"));
    Engine.LogWriter = sw;
    var types = new System.Collections.Generic.Dictionary<string,int>();
    for (int t = 0; t < 200; t++) {
      Engine.Run(1f);
      var zs = Engine.SceneObjects.Where(g => g.activeInHierarchy && g.GetComponent<Zombie>() != null).Select(g=>g.GetComponent<Zombie>()).ToList();
      var hs = Engine.SceneObjects.Where(g => g.activeInHierarchy && g.GetComponent<Human>() != null).ToList();
      if (t % 10 == 0) Console.Error.WriteLine($"t={Time.time:0} zombies={zs.Count} humans={hs.Count} gold={FightUI.GoldLabel1.text} ts={Time.timeScale} " + string.Join(" ", zs.Select(z => z.zombieType.ToString().Substring(0,3)+"@"+z.transform.position.x.ToString("0.0")+","+z.transform.position.y.ToString("0.0"))));
    }
    Engine.LogWriter = null;
    var lines = sw.ToString().Split('\n').Where(l => !l.StartsWith("card:") && !l.StartsWith("pause??")).GroupBy(l => l.Length > 80 ? l.Substring(0,80) : l).Select(g => g.Count() + " " + g.Key).OrderByDescending(x=>x);
    foreach (var l in lines.Take(60)) Console.Error.WriteLine(l);
    Console.Error.WriteLine("errors " + Engine.ErrorCount + " " + Engine.LastError);
  }
}
