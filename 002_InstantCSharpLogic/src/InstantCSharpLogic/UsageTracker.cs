/*
 * Collects, for each usage context, the members used, as "Type.Member" strings with "()" appended
 * for methods. One shared instance, Current, serves the whole process. The concurrent dictionary
 * and bags let several threads record at once.
 */
using System.Collections.Concurrent;

internal sealed class UsageTracker
{
	private readonly ConcurrentDictionary<string, ConcurrentBag<string>> usedMembers = new ConcurrentDictionary<string, ConcurrentBag<string>>();

	public static UsageTracker Current { get; } = new UsageTracker();

	public void RecordMethod(MemberDefinition method, string usageContext, bool isSystem)
	{
		Record(usageContext, method.DeclaringTypeName + "." + method.Copyright_LorriVik_g251 + "()");
	}

	public void RecordProperty(MemberDefinition property, string usageContext, bool isSystem)
	{
		Record(usageContext, property.DeclaringTypeName + "." + property.Copyright_LorriVik_g251);
	}

	public void RecordField(MemberDefinition field, string usageContext, bool isSystem)
	{
		Record(usageContext, field.DeclaringTypeName + "." + field.Copyright_LorriVik_g251);
	}

	public void RecordConstant(ConstantInfo constant, string usageContext)
	{
		Record(usageContext, constant.OwnerTypeName + "." + constant._name);
	}

	private void Record(string usageContext, string memberName)
	{
		// A null context is filed under "". Bags keep duplicates, so each use adds an entry even
		// for a member already recorded.
		usedMembers.GetOrAdd(usageContext ?? "", _ => new ConcurrentBag<string>()).Add(memberName);
	}
}
