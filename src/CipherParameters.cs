// Holds a group of seven cipher parameters.

internal class CipherParameters : System.ICloneable {
    public uint Component1;
    public uint Component2;
    public uint Component3;
    public uint Component4;
    public uint Component5;
    public uint Component6;
    public uint Component7;

    protected CipherParameters(CipherParameters other) {
        this.Component1 = other.Component1;
        this.Component2 = other.Component2;
        this.Component3 = other.Component3;
        this.Component4 = other.Component4;
        this.Component5 = other.Component5;
        this.Component6 = other.Component6;
        this.Component7 = other.Component7;
    }

    public CipherParameters(uint component1, uint component2, uint component3, uint component4, uint component5, uint component6, uint component7) {
        this.Component1 = component1;
        this.Component2 = component2;
        this.Component3 = component3;
        this.Component4 = component4;
        this.Component5 = component5;
        this.Component6 = component6;
        this.Component7 = component7;
    }

    public object Clone() {
        return new CipherParameters(this);
    }
}
