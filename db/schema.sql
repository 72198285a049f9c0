-- The server's schema: the users that the program copies into its local store and checks at
-- login, and the meter properties that the flow meter window uploads.

CREATE TABLE IF NOT EXISTS tbl_users (
    username TEXT PRIMARY KEY,
    password TEXT NOT NULL,
    user_type INTEGER NOT NULL
);

-- 1 for a user, 2 for an administrator, 0 when the name or the password does not match.
CREATE OR REPLACE FUNCTION u_login(_username TEXT, _password TEXT) RETURNS INTEGER AS $$
    SELECT COALESCE((SELECT user_type FROM tbl_users WHERE username = _username AND password = _password), 0);
$$ LANGUAGE sql;

CREATE TABLE IF NOT EXISTS tbl_properties (
    SensorSerialNumber TEXT PRIMARY KEY,
    TransducerSerialNumber TEXT,
    MeterSpan REAL,
    MeterSize REAL,
    SensorFactor REAL,
    TransducerFactor REAL,
    UserFactor REAL,
    SensorZero REAL,
    Zero_Cutoff REAL,
    Dampling REAL,
    EmptyPipeSwitch TEXT,
    EDPThreshold REAL,
    FlowRateUnit TEXT,
    UserFlowDirection TEXT,
    ReverseFlowEnable TEXT,
    MeasurementInterval INTEGER,
    FlowTotalizerUnit TEXT,
    ForwardFlowTotalizer REAL,
    ReverseFlowTotalizer REAL,
    DigitalOutputType TEXT,
    OutPulseD1 REAL,
    FrequnecyOutputSpan REAL,
    PulseWidth REAL,
    DutyCycle REAL,
    LORARegion TEXT,
    LORAAdevui TEXT,
    LORAAppKey TEXT,
    LORACommand TEXT,
    LORAInterval INTEGER,
    InterFilterEnable TEXT,
    DisplayFilterEnable TEXT,
    DamplingEnable TEXT,
    LinearizationSwitch TEXT,
    SCOPE0 REAL,
    K0 REAL,
    SCOPE1 REAL,
    K1 REAL,
    SCOPE2 REAL,
    K2 REAL,
    SCOPE3 REAL,
    K3 REAL,
    SCOPE4 REAL,
    K4 REAL
);
