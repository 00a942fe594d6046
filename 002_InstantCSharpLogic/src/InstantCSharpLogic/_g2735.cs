/*
 * Exposes one declaration's values under several names, mostly forwarding to members of the other
 * part of this partial class, and lazily builds two derived objects from the type name, modifier
 * and qualifier. Both are cached; Reset drops them and clears _g2739, so values changed afterwards
 * are picked up on the next read.
 */
using System.Collections.Generic;

internal sealed partial class _g2735
{
	private _g2468 _typeInfo;
	private _g2523 _conversion;

	public string DefaultValue => Initializer;
	public string _g339 => TypeName;
	public string Copyright_LorriVik_g2496 => TypeModifier;
	public string _g360 => TypeQualifier;
	private _g492 _context => DeferredTypeExpression;

	public string Name => _name;

	public string VbType => _g339;

	public string ArraySizes => Copyright_LorriVik_g2496;

	public _g492 Attributes => _context;

	public string ArraySuffix => _g780.GetArraySuffix(Copyright_LorriVik_g2496);

	public string ArrayBounds => _g1208.GetArrayBounds(_g360);

	public _g2523 TypeInfo
	{
		get
		{
			if (_conversion == null)
			{
				// Built once from the current values and reused until Reset.
				_conversion = new _g2523(_g339, Copyright_LorriVik_g2496, _g360);
			}
			return _conversion;
		}
	}

	public bool IsOptionalUsed { get; private set; }

	public void MarkOptionalUsed()
	{
		IsOptionalUsed = true;
	}

	public _g2468 _g2469
	{
		get
		{
			if (_typeInfo == null)
			{
				// A null _context is replaced by a new _g492, so the built object always receives
				// one.
				_typeInfo = new _g2468(_g339, Copyright_LorriVik_g2496, _g360, false, _context ?? new _g492(), false);
			}
			return _typeInfo;
		}
	}

	public void Reset()
	{
		_g2739.Clear();
		_typeInfo = null;
		_conversion = null;
	}

	public string FullTypeName => TypeModifier;

	public string TypeSuffix => TypeQualifier;

	public _g492 GenericParameters => DeferredTypeExpression;

	public _g2523 Converter => ConstructorInvocation;

	public _g492 e_type => DeferredTypeExpression;

	public string partExpression => TypeQualifier;
}
