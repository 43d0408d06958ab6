-- Tables of the BLSoft.AgentStatus and ReaderUtils.SourceTracking stand-ins (stubs/).

CREATE TABLE IF NOT EXISTS agent_status (
    module VARCHAR(64) NOT NULL PRIMARY KEY,
    ok TINYINT NOT NULL,
    message VARCHAR(255) NOT NULL,
    `interval` INT NOT NULL,
    time DATETIME NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS data_source (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(255) NOT NULL,
    shortName VARCHAR(64) NOT NULL,
    type VARCHAR(32) NOT NULL,
    url VARCHAR(255) NOT NULL,
    logoURL VARCHAR(255) NULL
) DEFAULT CHARSET=utf8mb4;
