/*
 * Pairs a skill id with its display name.
 */
namespace Evolution.Queues.V1
{
  public class SkillDescription
  {
    public long SkillId { get; set; }
    public string SkillName { get; set; }
  }
}
