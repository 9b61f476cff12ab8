CREATE TABLE CodeViolationGroup (CodeViolationGroupKey INTEGER PRIMARY KEY, Code TEXT, Description TEXT, EffectiveDate TEXT, ExpireDate TEXT);
CREATE TABLE CodeViolation (CodeViolationKey INTEGER PRIMARY KEY, CodeViolationGroupKey INTEGER REFERENCES CodeViolationGroup, Code TEXT, Description TEXT, EffectiveDate TEXT, ExpireDate TEXT);
CREATE TABLE ApplicationType (ApplicationTypeKey INTEGER PRIMARY KEY, Code TEXT, Description TEXT);
CREATE TABLE ApplicationTypeCodeViolationGroup (ApplicationTypeCodeViolationGroupKey INTEGER PRIMARY KEY, ApplicationTypeKey INTEGER REFERENCES ApplicationType, CodeViolationGroupKey INTEGER REFERENCES CodeViolationGroup);
CREATE TABLE InspectionType (InspectionTypeKey INTEGER PRIMARY KEY, ApplicationTypeKey INTEGER REFERENCES ApplicationType, Code TEXT, Description TEXT, EffectiveDate TEXT, ExpireDate TEXT);
CREATE TABLE ReviewType (ReviewTypeKey INTEGER PRIMARY KEY, Code TEXT, Description TEXT);
